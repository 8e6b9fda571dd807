/*
 * Works like the consumable bundle purchase. After the base reward, it also reports iapCode to a
 * tracker component added at Awake and logs an analytics event that carries the stored
 * challengeStage value.
 */
using UnityEngine;

public class InAppPackageConsumablePurchaserWithEvent : InAppPackageConsumablePurchaser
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
