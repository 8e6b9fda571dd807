/*
 * Sells a one-time bundle; each item counts as owned when its pref equals 1. The bundle is
 * purchasable only while no item is owned, and the soldOut marker shows this on Awake, on OnEnable
 * and on each updateUISender event. onReward marks every item owned, reports achievements, and
 * runs the same loading, toast and success steps as the consumable version.
 */
using UnityEngine;
using UnityEngine.Events;

public class InAppPackagePurchaser : MonoBehaviour
{
	public int index;
	[System.Serializable]
	public struct InAppItem
	{
		public string prefName;
		public int indexOfAchievementId;
	}
	public InAppItem[] package;

	public GameObject loading;

	public GameObject soldOut;

	public EventSender updateUISender;
	public UnityEvent onPurchaseSuccess;
	protected bool didClick;
	private const float PREVENT_MULTIPLE_CLICK_SEC = 2.0f;
	private const int HAVE = 1;
	private const int NOT_HAVE = 0;

	protected virtual void Awake() {
		// Any sendEvent on this sender, including the one in onReward, re-runs updateUI.
		if(updateUISender != null) updateUISender.addReceiver(updateUI);
		updateUI ();
	}

	public virtual void updateUI()
	{
		if(!isPurchasable())
		{
			if(soldOut != null) soldOut.SetActive(true);
		}
		else
		{
			if(soldOut != null) soldOut.SetActive(false);
		}
	}

	void OnEnable()
	{
		updateUI ();
	}

	/// <summary>
	/// Combines one flag per item with AND, so a single owned item makes the whole bundle
	/// unpurchasable; an empty package returns true.
	/// </summary>
	private bool isPurchasable()
	{
		bool sum = true;
		for(int i = 0;i<package.Length;i++)
		{
			// Only a stored value of exactly HAVE clears the flag; any other value, including
			// NOT_HAVE, leaves it set.
			sum &= PrefManager.instance.getIntValue(package[i].prefName).Equals(HAVE) ? false : true;
		}
		return sum;
	}


	public void showLoading()
	{
		loading.SetActive(true);
		Invoke("doneLoading", 7.0f);
	}

	void doneLoading()
	{
		loading.SetActive(false);
	}

	public void buy()
	{
		// Returning before the click lock means an owned bundle never shows loading or reaches
		// IapManager.
		if (!isPurchasable())
		{
			return;
		}

		if (!didClick && isPurchasable()) 
		{
			showLoading ();
			IapManager.Instance.buy (index, new EventDelegate (onReward), true);
			didClick = true;
			Invoke ("setClickable", PREVENT_MULTIPLE_CLICK_SEC);
		}
	}

	protected void setClickable()
	{
		didClick = false;
	}


	public virtual void onReward()
	{
		for(int i = 0;i<package.Length;i++) 
		{
			PrefManager.instance.setIntValue(package[i].prefName, 1);
			// Zero means the item has no achievement, so achievement index 0 is never reported.
			if(!package[i].indexOfAchievementId.Equals(0))
			{
				SocialPlatformManager.Instance.ReportAchievementProgress(package[i].indexOfAchievementId, 100.0f);
			}
		}

		if(updateUISender != null)
			updateUISender.sendEvent();
		ToastMessenger.instance.toast("Purchase Complete", " ");
		// The marker is also set directly here, because the sendEvent refresh above is skipped
		// when updateUISender is null.
		if(soldOut != null) soldOut.SetActive(true);

		onPurchaseSuccess.Invoke ();
		doneLoading ();
	}
}
