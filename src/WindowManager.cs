using UnityEngine;

public class WindowManager : MonoBehaviour {
	public static WindowManager instance;

	public void show (int index) {
	}

	public void hideAll () {
	}
}
