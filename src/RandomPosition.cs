/*
 * Each time the object is enabled, it moves to a random point inside the configured X and Y
 * ranges, in local or world space depending on isLocal.
 */
using UnityEngine;

public class RandomPosition : MonoBehaviour {

	public float minX;
	public float maxX;

	public float minY;
	public float maxY;

	public bool isLocal = true;

	Transform thisTrans;

	void Awake()
	{
		thisTrans = transform;
	}

	void OnEnable()
	{
		float xPos = UnityEngine.Random.Range(minX, maxX);
		float yPos = UnityEngine.Random.Range(minY, maxY);

		if (isLocal)
		{
			// The Vector2 converts to a Vector3 with z set to 0.
			thisTrans.localPosition = new Vector2(xPos, yPos);
		}
		else
		{
			thisTrans.position = new Vector2(xPos, yPos);
		}
	}
}
