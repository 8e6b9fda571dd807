using UnityEngine;

/// <summary>
/// The shield of the Izanami and Hanzo swords: SamuraiStatus charges it when their skill charge
/// completes, and it shows the shield image (ChangeSheidImage picks its sprite on enable).
/// </summary>
public class Sheild : MonoBehaviour {

	public GameObject sheildImage;

	public void chargeSheildSkill () {
		sheildImage.SetActive (true);
	}
}
