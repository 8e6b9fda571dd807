/*
 * Ramps its own timeScale value, separate from Time.timeScale, linearly to a target through the
 * slowMotion and fastMotion coroutines, stepping every 0.02 seconds with one cached wait. Starting
 * one ramp stops the other, and each invokes its UnityEvent once at its start. Coroutines are
 * started by name so the name-based StopCoroutine calls can find them.
 */
using UnityEngine;
using System.Collections;

public class TimeEffector : MonoBehaviour {
    public UnityEngine.Events.UnityEvent onSlowMotion;
    public UnityEngine.Events.UnityEvent onFastMotion;

    private float slowTo;
    private float fastTo;
    private float slowDuration;
    private float fastDuration;
    private WaitForSeconds waitTick;

    private const float TICK = 0.02f;

    private float timeScale = 1.0f;
    public float TimeScale {
        get { return timeScale; }
        set {
            // A zero is never stored; it stops both ramps and leaves timeScale where it is.
            if (value.Equals(0.0f)) {
                StopCoroutine("slowMotion");
                StopCoroutine("fastMotion");
            }
            else {
                timeScale = value;
            }
        }
    }

    public static TimeEffector instance { get; set; }

    void Awake() {
        if (instance == null) {
            instance = GetComponent<TimeEffector>();
        }

        waitTick = new WaitForSeconds(TICK);
    }

    public void doSlowMotion(float toTimeScale, float duration) {
        slowTo = toTimeScale;
        slowDuration = duration;

        // An exact match with the current value skips the ramp, though the target and duration are
        // still stored.
        if (!isAlreadyDidEffect(slowTo)) {
            StopCoroutine("fastMotion");
            StartCoroutine("slowMotion");
        }
    }

    public void doFastMotion(float toTimeScale, float duration) {
        fastTo = toTimeScale;
        fastDuration = duration;

        if (!isAlreadyDidEffect(fastTo)) {
            StopCoroutine("slowMotion");
            StartCoroutine("fastMotion");
        }
    }

    private bool isAlreadyDidEffect(float toTimeScale) {
        if (timeScale.Equals(toTimeScale)) {
            return true;
        }

        return false;
    }

    private IEnumerator slowMotion() {
        float startTime = Time.timeSinceLevelLoad;
        // From 1.0 to 0.2 over 0.5 seconds, delta is 0.8; at 0.25 seconds progress is 0.5, giving
        // 0.6. timeSinceLevelLoad and WaitForSeconds both follow Time.timeScale, so the ramp halts
        // at 0.
        float deltaSlowScale = timeScale - slowTo;
        float startTimeScale = timeScale;

        onSlowMotion.Invoke();

        while (true) {
            float elapsed = Time.timeSinceLevelLoad - startTime;
            float progress = elapsed / slowDuration;

            timeScale = startTimeScale - (deltaSlowScale * progress);

            // Progress can pass 1 between ticks, so the value is pinned to the exact target before
            // stopping.
            if (progress >= 1) {
                timeScale = slowTo;
                break;
            }

            yield return waitTick;
        }
    }

    private IEnumerator fastMotion() {
        float startTime = Time.timeSinceLevelLoad;
        float deltaFastScale = fastTo - timeScale;
        float startTimeScale = timeScale;

        onFastMotion.Invoke();

        while (true) {
            float elapsed = Time.timeSinceLevelLoad - startTime;
            float progress = elapsed / fastDuration;

            timeScale = startTimeScale + (deltaFastScale * progress);

            if (progress >= 1) {
                timeScale = fastTo;
                break;
            }

            yield return waitTick;
        }
    }
}
