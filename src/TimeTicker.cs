using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// While started, runs every onTick event once per TickInterval seconds of scaled time, so nothing
/// ticks while Time.timeScale is 0. Each start begins a fresh interval.
/// </summary>
public class TimeTicker : MonoBehaviour {
	public UnityEvent[] onTick = new UnityEvent[0];
	public float TickInterval;

	bool isTicking;
	float elapsed;

	public void start() {
		isTicking = true;
		elapsed = 0;
	}

	public void stop() {
		isTicking = false;
	}

	void Update() {
		if (!isTicking || TickInterval <= 0) {
			return;
		}

		elapsed += Time.deltaTime;
		// A listener may stop the ticker, so the flag is checked again before each further tick.
		while (isTicking && elapsed >= TickInterval) {
			elapsed -= TickInterval;
			for (int i = 0; i < onTick.Length; i++) {
				onTick[i].Invoke();
			}
		}
	}
}
