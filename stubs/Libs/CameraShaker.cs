// Stands in for the EZ Camera Shake asset: records the shakes asked for and how long they last; moves no camera.
using UnityEngine;

namespace EZCameraShake {
	public class CameraShaker : MonoBehaviour {
		/// <summary>The shaker that woke last, as in the asset.</summary>
		public static CameraShaker Instance;

		public int shakeCount;
		public float magnitude;
		public float roughness;
		/// <summary>Seconds left of the latest shake (fade in plus fade out).</summary>
		public float timeLeft;

		void Awake() { Instance = this; }

		void Update() {
			if (timeLeft > 0f) timeLeft -= Time.deltaTime;
		}

		public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime) {
			shakeCount++;
			this.magnitude = magnitude;
			this.roughness = roughness;
			timeLeft = fadeInTime + fadeOutTime;
		}
	}
}
