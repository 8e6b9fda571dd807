using UnityEngine;

public class TouchPad : MonoBehaviour {
	public void setUiOn () {
	}

	public void setUiOff () {
	}
}
