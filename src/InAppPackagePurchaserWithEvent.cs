/*
 * Extends the one-time bundle purchaser. Awake keeps the base subscription and UI refresh before
 * adding the tracker, and onReward adds the iapCode report and an analytics event with the stored
 * challengeStage value.
 */
using UnityEngine;

public class InAppPackagePurchaserWithEvent : InAppPackagePurchaser
{
	private Percent.Event.PercentTracker tracker;
	public string iapCode;

	protected override void Awake()
	{
		base.Awake();
		tracker = gameObject.AddComponent<Percent.Event.PercentTracker>();
	}

	public override void onReward()
	{
		base.onReward();
		tracker.triggerInAppPurchase(iapCode);

		int stageCount = PrefManager.instance.getIntValue("challengeStage");
		GAManager.Instance.analytics.LogEvent("Stage-InApp", "Complete", "purchase stage " + stageCount, 1L);
	}
}
