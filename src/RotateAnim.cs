/*
 * Spins its transform about the Z axis in FixedUpdate while the game is idle, or all the time if
 * onlyRunGameIdle is off.
 */
using UnityEngine;

public class RotateAnim : MonoBehaviour {

	private Transform thisTrans;

    public float speed = 1f;
    public bool onlyRunGameIdle = true;

    // Use this for initialization
    void Awake () {
        // Awake always replaces the serialized speed with 2000 degrees per second.
        speed = 2000f;
        thisTrans = transform;
	}
	
	void FixedUpdate () {
        rotate();
	}

    void rotate() {
        if (GameManager.instance.isGameStateIdle() || !onlyRunGameIdle) {
            thisTrans.Rotate(Vector3.forward, Time.deltaTime * speed);
        }
    }
}
