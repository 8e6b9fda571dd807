using UnityEngine;

public class Tracking : MonoBehaviour {
	public Transform target;
}
