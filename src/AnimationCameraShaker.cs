/*
 * When called, shakes the camera once and switches on the win particle and end-wind objects.
 */
using UnityEngine;

public class AnimationCameraShaker : MonoBehaviour {

	public GameObject winParticle;
	public GameObject endWind;

	public void shakeCamera () {
		EZCameraShake.CameraShaker.Instance.ShakeOnce (3f, 10f, 0.2f, 0.2f);
		winParticle.SetActive (true);
		endWind.SetActive (true);
	}
}
