/*
 * Shows the current health value and the price of the next health level. It refreshes on Start and
 * whenever onUpdate is received.
 */
using UnityEngine;

public class HealthUIUpdater : UIEventReceiver {

	public UILabel valueLabel;
	public UILabel nextPriceLabel;

	public int firstPrice;
	public int maxLevel;

	protected override void Awake(){
		// Both limits are filled before base.Awake runs.
		maxLevel = LevelDesign.getHealthMaxLevel ();
		firstPrice = LevelDesign.getHealthFirstPrice ();
		base.Awake ();
	}

	void Start (){
		updateUI ();
	}

	public override void onUpdate(){
		updateUI ();
	}

	private void updateUI(){
		int level = PrefManager.instance.getIntValue ("healthLevel");
		valueLabel.text = LevelDesign.getHealth (level).ToString ();

		// The price is asked for level + 1. getHealthPrice returns -1 past maxLevel, so at level
		// 120 the label reads MAX.
		int price = LevelDesign.getHealthPrice (level + 1, maxLevel, firstPrice);
		if (price <= 0) {
			nextPriceLabel.text = "MAX";
		} else {
			nextPriceLabel.text = price.ToString ();
		}
	}
}
