using UnityEngine;

/// <summary>
/// The scene's windows by number (in the InGame scene 1 tutorial, 3 result, 4 pause); unused
/// numbers are left empty.
/// </summary>
public class WindowManager : MonoBehaviour {

	public static WindowManager instance;

	public GameObject[] windows;

	void Awake () {
		instance = this;
	}

	public void show (int index) {
		windows [index].SetActive (true);
	}

	public void hideAll () {
		for (int i = 0; i < windows.Length; i++) {
			if (windows [i] != null) {
				windows [i].SetActive (false);
			}
		}
	}
}
