/*
 * Plugs the health rules into Upgrader: the max level and first price come from LevelDesign, and
 * prices follow getHealthPrice. Each outcome shows a toast; a successful upgrade also replays the
 * tween, plays a sound and rechecks the level-up achievement.
 */
using UnityEngine;

public class HealthUpgrader : Upgrader {

	public TweenAlpha anim;
	public LevelUpChecker checker;
	
	protected override void Awake () {
		maxLevel = LevelDesign.getHealthMaxLevel ();
		firstLevelPrice = LevelDesign.getHealthFirstPrice ();
		base.Awake ();
	}
	
	protected override int getPrice(int nextLevel, int firstLevelPrice){
		return LevelDesign.getHealthPrice (nextLevel, maxLevel, firstLevelPrice);
	}
	
	protected override void onAlreayMaxLevel(){
		ToastMessenger.instance.toast ("Max Level", " ");
	}
	
	protected override void onUpgradeSuccess(){
		// Resetting before PlayForward makes the alpha tween replay from its start on every
		// upgrade.
		anim.ResetToBeginning ();
		anim.PlayForward ();
		ToastMessenger.instance.toast ("Level up!", " ");
		SoundManager.instance.playEffect ("baldo", false, false);
		checker.checkLevelUp ();
	}
	
	protected override void onNotEnoughCoin(){
		ToastMessenger.instance.toast ("Not Enough", " ");
	}
}
