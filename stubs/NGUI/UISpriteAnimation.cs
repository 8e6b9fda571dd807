// Stands in for NGUI's UISpriteAnimation: keeps whether the frame animation plays (there are no frames to show).
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour {
	bool mActive = true;

	public bool isPlaying { get { return mActive; } }

	public void Play() { mActive = true; }

	public void Pause() { mActive = false; }
}
