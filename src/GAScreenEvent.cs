/*
 * Logs a screen view named eventName once at Start; a null or empty name sends nothing, and
 * subclasses override sendEvent to build another name.
 */
using UnityEngine;

public class GAScreenEvent : MonoBehaviour {

    public string eventName;
	
	// Use this for initialization
	protected virtual void Start () {
        sendEvent();
	}

    protected virtual void sendEvent() {
        if (!string.IsNullOrEmpty(eventName)) {
            GAManager.Instance.analytics.LogScreen(eventName);
        }
    }
}
