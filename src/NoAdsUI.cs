/*
 * Runs once at Start: when the stored noAds value is exactly 1, shifts each target's local y by
 * afterBuyDeltaY; otherwise positions stay unchanged.
 */
using UnityEngine;

public class NoAdsUI : MonoBehaviour
{
	public float afterBuyDeltaY;
	public Transform[] target;
	
	void Start()
	{
		bool isNoAds = PrefManager.instance.getIntValue("noAds").Equals(1);
		float diffY = 0.0f;
		if(isNoAds)
		{
			diffY = afterBuyDeltaY;
		}
		else
		{
			diffY = 0.0f;
		}

		for(int i = 0;i<target.Length;i++)
		{
			// Only y changes; with afterBuyDeltaY at 50, a target at y 10 moves to 60.
			target[i].localPosition = new Vector3(target[i].localPosition.x, target[i].localPosition.y + diffY, target[i].localPosition.z);
		}
	}
}
