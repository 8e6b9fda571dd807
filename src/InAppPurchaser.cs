/*
 * Sells a single one-time item stored under prefName. Start hides the whole object when the pref
 * already equals HAVE. buy uses a two-second click lock and a seven-second loading timeout.
 * onReward stores 1, reports the achievement unless its index is -1, refreshes the UI, toasts and
 * hides the overlay.
 */
using UnityEngine;

public class InAppPurchaser : MonoBehaviour
{
	public int index;
	public string prefName;
	public int indexOfAchievementId = -1;

	public GameObject loading;

	public EventSender updateUISender;

	protected bool didClick;
	private const float PREVENT_MULTIPLE_CLICK_SEC = 2.0f;
	protected const int HAVE = 1;
	private const int NOT_HAVE = 0;

	protected virtual void Awake() {

	}

	void Start () {
		// isPurchasable is true when the stored value equals HAVE, and in that case the object is
		// deactivated.
		bool isPurchasable = PrefManager.instance.getIntValue(prefName).Equals(HAVE) ? true : false;
		if(isPurchasable)
		{
			gameObject.SetActive(false);
		}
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
		if (!didClick) 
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
		PrefManager.instance.setIntValue(prefName, 1);
		// -1 is the default and marks no achievement; unlike in the package purchaser, 0 is a
		// valid index here.
		if(!indexOfAchievementId.Equals(-1))
		{
			SocialPlatformManager.Instance.ReportAchievementProgress(indexOfAchievementId, 100.0f);
		}
		
		// updateUISender is used without a null check, so it must be assigned.
		updateUISender.sendEvent();
		ToastMessenger.instance.toast("Purchase Complete", " ");
		doneLoading ();
	}
}
