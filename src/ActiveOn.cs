/*
 * Disables its game object at start unless the app is running on the target platform.
 */
using UnityEngine;

public class ActiveOn : MonoBehaviour {

	public RuntimePlatform target;

	void Start () {
		if (Application.platform != target) {
			this.gameObject.SetActive (false);
		}
	}
}
