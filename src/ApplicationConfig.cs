using UnityEngine;

public class ApplicationConfig : MonoBehaviour {
    public int targetFrame;

	// Use this for initialization
	void Start () {
        // Set in Start, so frames before it run at the platform's default rate.
        Application.targetFrameRate = targetFrame;
	}
}
