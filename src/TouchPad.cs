using UnityEngine;

/// <summary>
/// Reads the first finger: while it is down the guide line shows the coming dash, and when it is
/// lifted the drag, in world units, is handed to the Samurai. While the UI is on (the intros) a
/// touch does nothing; the UI is on until the first intro ends.
/// </summary>
public class TouchPad : MonoBehaviour {

	public Samurai samurai;
	public LineRender guideLine;

	bool isUiOn = true;
	bool isAiming;
	Vector2 touchStart;

	void Update () {
		if (Input.touchCount.Equals (0)) {
			return;
		}
		Touch touch = Input.GetTouch (0);
		switch (touch.phase) {
		case TouchPhase.Began:
			isAiming = !isUiOn;
			touchStart = touch.position;
			break;
		case TouchPhase.Moved:
		case TouchPhase.Stationary:
			if (isAiming) {
				Vector3 from = samurai.transform.position;
				guideLine.draw (from, from + samurai.getDashVector (worldDrag (touch.position)));
			}
			break;
		case TouchPhase.Ended:
			if (isAiming) {
				isAiming = false;
				guideLine.endDraw ();
				samurai.dash (worldDrag (touch.position));
			}
			break;
		case TouchPhase.Canceled:
			isAiming = false;
			guideLine.endDraw ();
			break;
		}
	}

	Vector3 worldDrag (Vector2 touchEnd) {
		Camera cam = Camera.main;
		return cam.ScreenToWorldPoint (touchEnd) - cam.ScreenToWorldPoint (touchStart);
	}

	public void setUiOn () {
		isUiOn = true;
		isAiming = false;
		guideLine.endDraw ();
	}

	public void setUiOff () {
		isUiOn = false;
	}
}
