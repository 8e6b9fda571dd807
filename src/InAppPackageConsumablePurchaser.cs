/*
 * Sells a consumable bundle. buy shows a loading overlay, blocks clicks for two seconds and asks
 * IapManager to buy product index, with onReward as the callback. onReward adds each item's amount
 * to its stored pref, refreshes the UI, toasts, fires onPurchaseSuccess and hides the overlay.
 */
using UnityEngine;
using UnityEngine.Events;

public class InAppPackageConsumablePurchaser : MonoBehaviour
{
	public int index;
	// InAppPackageConsumablePurchaser에서 한 key로 여러가지 아이템을 구매가능하도록 만듬
	// 100원 -> 100 key // 10원 -> 10key
	[System.Serializable]
	public struct InAppItem
	{
		public string prefName;
		public int add;
	}
	public InAppItem[] package;

	public GameObject loading;

	public EventSender updateUISender;

	public UnityEvent onPurchaseSuccess;

	protected bool didClick;
	public const float PREVENT_MULTIPLE_CLICK_SEC = 2.0f;

	protected virtual void Awake() {
		
	}

	public void showLoading()
	{
		loading.SetActive(true);
		// The overlay hides after seven seconds even if no callback arrives; onReward hides it
		// sooner.
		Invoke("doneLoading", 7.0f);
	}

	void doneLoading()
	{
		loading.SetActive(false);
	}

	public virtual void buy()
	{
		if (!didClick) 
		{
			showLoading ();
			IapManager.Instance.buy (index, new EventDelegate (onReward), true);
			didClick = true;
			// The click lock is timed rather than tied to the purchase result, so another buy is
			// accepted two seconds later.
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
			// Amounts are added, so repeated purchases stack, and two entries with the same
			// prefName both add.
			PrefManager.instance.addIntValue(package[i].prefName, package[i].add);
		}
		updateUISender.sendEvent();
		ToastMessenger.instance.toast("Purchase Complete", " ");
		onPurchaseSuccess.Invoke ();
		doneLoading ();
	}
}
