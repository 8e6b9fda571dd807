/*
 * Shows the current drag range and the next upgrade price, refreshing at Start and on every
 * onUpdate.
 */
using UnityEngine;

public class dragRangeUIUpdater : UIEventReceiver {

	public UILabel valueLabel;
	public UILabel nextPriceLabel;
	public int firstPrice;
	public int maxLevel;

	/// <summary>
	/// The limits are set before base.Awake runs.
	/// </summary>
	protected override void Awake () {
		maxLevel = LevelDesign.getDragRangeMaxLevel ();
		firstPrice = LevelDesign.getDragRangeFirstPrice ();
		base.Awake ();
	}

	void Start () {
		updateUI ();
	}

	public override void onUpdate () {
		updateUI ();
	}

	void updateUI () {
		int currLevel = PrefManager.instance.getIntValue ("dragRangeLevel");
		// Displays half the range value with two decimals.
		valueLabel.text = (LevelDesign.getDragRange (currLevel) / 2f).ToString ("N2") + " M";
		int nextPrice = LevelDesign.getDragRangePrice (currLevel + 1, maxLevel, firstPrice);
		// A price of zero or less shows MAX in place of a number.
		if (nextPrice <= 0) {
			nextPriceLabel.text = "MAX";
		} else {
			nextPriceLabel.text = nextPrice.ToString ();
		}
	}
}
