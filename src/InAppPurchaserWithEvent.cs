/*
 * Adds a tracker component to the single-item purchaser at Awake. After the base reward, onReward
 * reports iapCode and logs an analytics event with the stored challengeStage value.
 */
using UnityEngine;

public class InAppPurchaserWithEvent : InAppPurchaser
{
	private Percent.Event.PercentTracker tracker;
	public string iapCode;

	protected override void Awake()
	{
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
