using UnityEngine;

public class CoinManager : MonoBehaviour {
	public static CoinManager instance;

	public void addRandomCoin () {
	}
}
