using UnityEngine;

/// <summary>
/// Pays the reward of the coin video: a random amount between minCoin and maxCoin.
/// </summary>
public class CoinManager : MonoBehaviour {

	public static CoinManager instance;

	public int minCoin;
	public int maxCoin;

	void Awake () {
		instance = this;
	}

	public void addRandomCoin () {
		int coin = Random.Range (minCoin, maxCoin + 1);
		PrefManager.instance.addLongValue ("coin", coin);
		ToastMessenger.instance.toast ("+" + coin, " ");
		SoundManager.instance.playEffect ("rewardCoin", false, false);
	}
}
