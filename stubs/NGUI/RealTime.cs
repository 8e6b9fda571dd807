// Stands in for NGUI's RealTime: the clock of tweens and springs that ignore Time.timeScale.
using UnityEngine;

public static class RealTime {
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
