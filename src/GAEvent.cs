/*
 * Sends one analytics event built from its Inspector fields on Start, on each OnEnable, or both.
 * Unity calls OnEnable before Start, so with both flags set the first activation sends twice.
 */
using UnityEngine;

public class GAEvent : MonoBehaviour {
    public string category;
    public string action;
    public string label;
    public long value;

    public bool sendOnEnable;
    public bool sendOnStart = true;

	// Use this for initialization
	void Start () {
        if (sendOnStart) {
            sendEvent();
        }
    }

    void OnEnable() {
        if (sendOnEnable) {
            sendEvent();
        }
    }

    protected virtual void sendEvent() {
        GAManager.Instance.analytics.LogEvent(category, action, label, value);
    }
}
