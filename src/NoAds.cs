/*
 * Starts the purchase of product indexOfIap and shows loading. isInProgress blocks repeat clicks
 * until onComplete, the purchase callback, clears it.
 */
using UnityEngine;

public class NoAds : MonoBehaviour 
{
	public int indexOfIap;
	public GameObject loading;

	bool isInProgress;

	public void onNoAdsButtonClick()
	{
		if(!isInProgress)
		{
			if(loading != null) loading.SetActive(true);
			IapManager.Instance.buy(indexOfIap, new EventDelegate (onComplete), true);
			isInProgress = true;
		}
	}

	public void onComplete()
	{
		if(loading != null) loading.SetActive(false);

		isInProgress = false;
	}

}
