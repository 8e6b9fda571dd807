/*
 * Drag-range upgrader. It takes the max level and first price from LevelDesign before the base
 * Awake runs, leaves per-level pricing to LevelDesign, and answers max level, success and low
 * coins with toasts; success also adds an animation, a sound and a level-up check.
 */
using UnityEngine;

public class DragRangeUpgrader : Upgrader {
	
	public TweenAlpha anim;
	public LevelUpChecker checker;

	protected override void Awake(){
		maxLevel = LevelDesign.getDragRangeMaxLevel();
		firstLevelPrice = LevelDesign.getDragRangeFirstPrice();
		base.Awake();
	}

	protected override int getPrice(int nextLevel, int firstLevelPrice){
		return LevelDesign.getDragRangePrice(nextLevel,maxLevel,firstLevelPrice);
	}

	protected override void onAlreayMaxLevel(){
		ToastMessenger.instance.toast("Max Level"," ");
	}
	
	protected override void onUpgradeSuccess(){
		anim.ResetToBeginning();
		anim.PlayForward();
		ToastMessenger.instance.toast("Level up!"," ");
		SoundManager.instance.playEffect("baldo",false,false);
		checker.checkLevelUp();
	}
	
	protected override void onNotEnoughCoin(){
		ToastMessenger.instance.toast("Not Enough"," ");
	}
}
