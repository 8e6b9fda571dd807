/*
 * Logs eventName with the stored currStage number appended, so stage and 3 give stage3; the number
 * keeps the name non-empty, so the check never skips.
 */
using UnityEngine;

public class GAScreenEventByPref : GAScreenEvent {
    protected override void sendEvent() {
        string screenName = eventName + PrefManager.instance.getIntValue("currStage");

        if (!string.IsNullOrEmpty(screenName)) {
            GAManager.Instance.analytics.LogScreen(screenName);
        }
    }
}
