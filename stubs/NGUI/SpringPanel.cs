// Stands in for NGUI's SpringPanel: springs an object's localPosition to a target (used to scroll a panel).
using System;
using UnityEngine;

public class SpringPanel : MonoBehaviour {
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update() {
		// NGUI's SpringLerp: per millisecond of real time, close strength/1000 of the remaining gap.
		int ms = (int)MathF.Round(MathF.Min(RealTime.deltaTime, 1f) * 1000f);
		float keep = MathF.Pow(1f - 0.001f * strength, ms);
		Vector3 pos = target + (transform.localPosition - target) * keep;
		if (Vector3.Distance(pos, target) < 0.1f) {
			pos = target;
			enabled = false;
		}
		transform.localPosition = pos;
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength) {
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}
