// Stands in for C_AD, the ad network manager (banner, interstitial, rewarded video): prints one
// "[ads] ..." line per call and shows nothing. Banner and interstitial are skipped once the no-ads
// product is owned (saved "noAds" 1); a rewarded video always plays to its end and then runs the
// callback it was given. A MonoBehaviour as in the game; instance is the one the start scene made,
// or one made on first use and kept across scene loads.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class C_AD : MonoBehaviour {
	static C_AD mInstance;

	public static C_AD instance {
		get {
			if (mInstance == null) {
				GameObject go = new GameObject("C_AD");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<C_AD>();
			}
			return mInstance;
		}
	}

	void Awake() {
		mInstance = this;
	}

	public bool isNoAds() {
		return ObscuredPrefs.GetInt("noAds") == 1;
	}

	public void ShowBanner() {
		Console.WriteLine(isNoAds() ? "[ads] banner skipped: no ads" : "[ads] banner shown");
	}

	public void HideBanner() {
		Console.WriteLine("[ads] banner hidden");
	}

	public void ShowInterstitialAd() {
		Console.WriteLine(isNoAds() ? "[ads] interstitial skipped: no ads" : "[ads] interstitial shown");
	}

	public void ShowRewardedVideo(EventDelegate onFinished) {
		Console.WriteLine("[ads] rewarded video watched");
		if (onFinished != null) {
			onFinished.Execute();
		}
	}
}
