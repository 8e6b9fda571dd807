using UnityEngine;

public class Sword : MonoBehaviour {
	public long damage;

	public void returnOriginScale () {
	}
}
