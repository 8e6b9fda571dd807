// Stands in for GoogleAnalyticsV3, the Google Analytics plugin's component (GAManager.analytics):
// prints each call as one "[analytics] ..." line and sends nothing.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession() {
		Console.WriteLine("[analytics] session start");
	}

	public void LogScreen(string title) {
		Console.WriteLine("[analytics] screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) {
		Console.WriteLine("[analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
