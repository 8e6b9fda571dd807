/*
 * Tells a single tap from a double tap on the first touch and plays a different sound for each.
 * Update adds up contact time and, on a quick release, starts a coroutine that waits briefly
 * before reading the tap count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoubleTapTest : MonoBehaviour {

    private float touchDuration;
    private Touch touch;

    void Update() {
        if (Input.touchCount > 0) {
            touchDuration += Time.deltaTime;
            touch = Input.GetTouch(0);
            // A release counts as a tap only if contact lasted less than 0.1 seconds in total.
            if (touch.phase == TouchPhase.Ended && touchDuration < 0.1f) {
                StartCoroutine("singleOrDouble");
            }
        } else {
            touchDuration = 0.0f;
        }
    }

    IEnumerator singleOrDouble() {
        yield return new WaitForSeconds(0.08f);
        if (touch.tapCount == 1) {
            Debug.Log("Single");
			SoundManager.instance.playEffect ("Slot", false, false);
        } else if (touch.tapCount == 2) {
            StopCoroutine("singleOrDouble");
            Debug.Log("Double");
			SoundManager.instance.playEffect ("baldo", false, false);

        }
    }
}
