using UnityEngine;

/// <summary>
/// Shows a short message on screen for a moment: the title, then the message when it is not blank.
/// </summary>
public class ToastMessenger : MonoBehaviour {

	public UILabel label;
	public float duration = 1.5f;

	public static ToastMessenger instance { get; set; }

	void Awake () {
		if (instance == null) {
			instance = this;
		}
		label.gameObject.SetActive (false);
	}

	public void toast (string title, string message) {
		label.text = string.IsNullOrEmpty (message.Trim ()) ? title : title + " " + message;
		label.gameObject.SetActive (true);
		CancelInvoke ("hide");
		Invoke ("hide", duration);
	}

	void hide () {
		label.gameObject.SetActive (false);
	}
}
