/*
 * Consumable level-up purchase, offered only while attack and health are both below their max
 * level minus 5. updateUI toggles a sold-out overlay on Awake and on each updateUISender event.
 * buy ignores clicks while sold out; otherwise it starts a purchase only when didClick is false,
 * sets it, and schedules setClickable for 2 seconds later.
 */
using UnityEngine;

public class LevelUpInAppPackage : InAppPackageConsumablePurchaserWithEvent {

	public GameObject soldOut;
	
	protected override void Awake(){
	
		base.Awake ();

		if (updateUISender != null) {
			updateUISender.addReceiver(updateUI);
		}
		
		updateUI ();
	}

	public void updateUI(){

		if (isLevelUpgradable()) {
			soldOut.SetActive (false);
		} else {
			soldOut.SetActive (true);
		}
	}

	private bool isLevelUpgradable(){

		int attackLevel = PrefManager.instance.getIntValue ("attackLevel");
		int healthLevel = PrefManager.instance.getIntValue ("healthLevel");

		// With both max levels at 120, both levels must be 114 or lower. For example, attack 115
		// with health 50 shows sold out.
		if (attackLevel < LevelDesign.getAttackMaxLevel () - 5 && healthLevel < LevelDesign.getHealthMaxLevel () - 5) {
			return true;
		}

		return false;
	}
	
	public override void buy(){

		if(!isLevelUpgradable()){
			return;
		}


		if(!didClick){
			showLoading ();
			IapManager.Instance.buy (index, new EventDelegate(this.onReward), true);
			didClick = true;

			Invoke("setClickable", 2.0f);
		} 

	}
}
