/*
 * Repeats an event while a finger is held. A coroutine ticks every 0.01 seconds and adds to a
 * counter; whenever the finger is down and the counter reaches eventThrowInterval, it fires both
 * delegates and resets the counter. fingerDown and fingerUp only change the held flag, so nothing
 * repeats unless the coroutine is running through start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PressingController : MonoBehaviour {

    public EventDelegate throwEventTo;
    public EventDelegate onThrow;

    public bool startOnWake = true;
    public float eventThrowInterval = 0.2f;

    [Header("---------------------- Accelerating input event ----------------------")]
    [Tooltip("If want Accelerating input event then set above zero")]
    [Range(0, 1)]
    public float accelerateEvent = 0f;
    public float accelerateAfter = 6f;

    private bool isFingerDown;
    private WaitForSeconds wait;
    private float acceleratedThrowInterval;
    private float timeCounter;

    private const float TICK = 0.01f;
    private const string THROW_PRESS_EVENT = "throwPressEvent";

    void Start() {
        if (startOnWake) {
            start();
        }
        acceleratedThrowInterval = eventThrowInterval;
    }

    IEnumerator throwPressEvent() {
        wait = new WaitForSeconds(TICK);
        while (true) {
            if (isFingerDown && timeCounter >= eventThrowInterval) {
                throwEventTo.Execute();
                onThrow.Execute();
                timeCounter = 0f;
            }
            // A positive accelerateEvent makes each tick add more. For example, at 0.09 each tick
            // adds 0.1, so from -6 it takes about 62 ticks to reach 0.2, and after that a repeat
            // comes every 2 ticks.
            timeCounter += TICK + accelerateEvent;
            yield return wait;
        }
    }

    public void fingerDown() {
        // In accelerating mode a press fires once at once, and setting the counter to
        // -accelerateAfter delays the first repeat.
        if (accelerateEvent > 0f) {
            throwEventTo.Execute();
            onThrow.Execute();
            timeCounter = -accelerateAfter;
        }
        isFingerDown = true;
        acceleratedThrowInterval = eventThrowInterval;
    }

    public void fingerUp() {
        isFingerDown = false;
    }

    public void start() {
        StartCoroutine(THROW_PRESS_EVENT);
    }

    public void stop() {
        StopCoroutine(THROW_PRESS_EVENT);
    }
}
