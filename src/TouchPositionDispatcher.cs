/*
 * Reads the current touch array on each frame while at least one touch is active.
 */
using UnityEngine;

public class TouchPositionDispatcher : MonoBehaviour {

    public EventDelegate[] onTouch;

    void Update() {
        if (Input.touchCount > 0) {
            Touch[] touches = Input.touches;
        }
        if (Input.touchCount.Equals(0)) {
        }
    }
}
