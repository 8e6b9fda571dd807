/*
 * Holds inspector settings: a delay range and an array of target GameObjects.
 */
using UnityEngine;

public class RandomDelayActivator : MonoBehaviour {
	
	public float minDelay;
	public float maxDelay;
	public GameObject[] target;
}
