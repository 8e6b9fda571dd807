/*
 * Turns touch or left-mouse input into four-direction swipe events and finger down and up
 * callbacks. Update feeds each touch into handleTouchInput, or the mouse button state when no
 * touch is active. Began records the start time and position; Ended measures the gesture and, if
 * it was quick and long enough, picks the dominant axis and fires the matching delegate. The start
 * fields are shared by all touches, so with several fingers the latest Began overwrites them.
 */
using UnityEngine;

public class FourWaySwipeController : MonoBehaviour {

    public EventDelegate onLeftToRightSwipe;
    public EventDelegate onRightToLeftSwipe;
    public EventDelegate onDownToUpSwipe;
    public EventDelegate onUpToDownSwipe;
    public EventDelegate onFingerDown;
    public EventDelegate onFingerUp;

    private bool isSwipe;
    private float fingerStartTime = 0.0f;
    /// <summary>
    /// A swipe must end within maxSwipeTime seconds of Began and travel more than minSwipeDist
    /// screen pixels.
    /// </summary>
    public float maxSwipeTime = 0.5f;
    public float minSwipeDist = 50.0f;

    private float gestureTime;
    private float gestureDist;
    private Vector2 fingerStartPos = Vector2.zero;
    private Vector2 direction = Vector2.zero;
    private Vector2 swipeType = Vector2.zero;

    void Update() {
        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {
                handleTouchInput(touch.position, touch.phase);
            }
        }
        // Mouse input is read only when there are no touches, so touches are not handled a second
        // time through mouse emulation.
        if (Input.touchCount.Equals(0)) {
            if (Input.GetMouseButtonDown(0)) {
                handleTouchInput(Input.mousePosition, TouchPhase.Began);
            }
            // GetMouseButton is also true on the press and release frames, so those frames send
            // Moved as well; handleTouchInput has no case for Moved and ignores it.
            if (Input.GetMouseButton(0)) {
                handleTouchInput(Input.mousePosition, TouchPhase.Moved);
            }
            if (Input.GetMouseButtonUp(0)) {
                handleTouchInput(Input.mousePosition, TouchPhase.Ended);
            }
        }
    }

    void handleTouchInput(Vector2 position, TouchPhase touchPhase) {
        switch (touchPhase) {
            case TouchPhase.Began:
                isSwipe = true;
                fingerStartTime = Time.time;
                fingerStartPos = position;
                break;
            // Stationary fires onFingerDown on every frame that the finger stays still, and only
            // for real touches.
            case TouchPhase.Stationary:
                onFingerDown.Execute();
                break;
            // Clearing isSwipe stops a cancelled gesture from being treated as a swipe until the
            // next Began.
            case TouchPhase.Canceled:
                isSwipe = false;
                onFingerUp.Execute();
                break;
            case TouchPhase.Ended:
                calculateSwipeDirection(position);
                onFingerUp.Execute();
                break;
        }
    }

    void calculateSwipeDirection(Vector2 position) {
        gestureTime = Time.time - fingerStartTime;
        gestureDist = (position - fingerStartPos).magnitude;
        if (isSwipeOccure()) {
            calculateDirection(position);
            throwSwipeEvent();
        }
    }

    bool isSwipeOccure() {
        return (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist);
    }

    void calculateDirection(Vector2 position) {
        direction = position - fingerStartPos;
        swipeType = Vector2.zero;

        if (isHorizontalSwipe()) {
            // For example, a drag of (120, -30) is horizontal, so swipeType becomes (1, 0) and
            // onLeftToRightSwipe fires; when both axes have equal magnitude the swipe counts as
            // vertical.
            swipeType = Vector2.right * Mathf.Sign(direction.x);
        } else {
            swipeType = Vector2.up * Mathf.Sign(direction.y);
        }
    }

    bool isHorizontalSwipe() {
        return (TanMath.Abs(direction.x) > TanMath.Abs(direction.y));
    }

    void throwSwipeEvent() {
        if (!swipeType.x.Equals(0.0f)) {
            if (swipeType.x > 0.0f) {
                onLeftToRightSwipe.Execute();
            } else {
                onRightToLeftSwipe.Execute();
            }
        }
        if (!swipeType.y.Equals(0.0f)) {
            if (swipeType.y > 0.0f) {
                onDownToUpSwipe.Execute();
            } else {
                onUpToDownSwipe.Execute();
            }
        }
    }
}
