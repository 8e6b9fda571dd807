using UnityEngine;

/// <summary>
/// Keeps its object (the camera) over the target in x and y while enabled.
/// </summary>
public class Tracking : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		Vector3 pos = transform.position;
		transform.position = new Vector3 (target.position.x, target.position.y, pos.z);
	}
}
