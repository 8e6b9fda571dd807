/*
 * At Start, records this object's world position and its screen positions under uiCamera and under
 * the main camera into public fields.
 */
using UnityEngine;

public class MyWorldPos : MonoBehaviour {

	public Vector3 transformPos;
	public Vector3 uiWorldToScreen;
	public Vector3 mainWorldToScreen;
	public Camera uiCamera;
	public Vector3 fixedPos;

	void Start()
	{
		transformPos = transform.position;
		uiWorldToScreen = uiCamera.WorldToScreenPoint(transform.position);
		mainWorldToScreen = Camera.main.WorldToScreenPoint(transform.position);
	}
}
