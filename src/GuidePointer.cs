/*
 * Draws an indicator toward an off-screen target. Once startGuide sets the target, a coroutine
 * rebuilds the visible world rectangle every frame from the camera's position and zoom. When the
 * target lies outside a wider test rectangle, the sprite turns toward it and TanUtil places it
 * against the visible rectangle. Otherwise the sprite is hidden.
 */
using UnityEngine;
using System.Collections;

public class GuidePointer : MonoBehaviour 
{
	public float topPadding;
	public float bottomPadding;
	public float rightPadding;
	public float leftPadding;
	public SpriteRenderer pointerSprite;

	Transform mainCameraTrans;
	Transform targetTrans;
	Transform thisTrans;
	Vector2 fixedCenter;
	Rect originCameraRect;
	Rect cameraRect;
	Rect disalbeRect;
	float originOrthographicSize;
	Camera mainCamera;

	void Awake()
	{
		mainCamera = Camera.main;
		mainCameraTrans = mainCamera.transform;
		// The orthographic size read here is the reference zoom that later zoom levels are
		// measured against.
		originOrthographicSize = mainCamera.orthographicSize;
		originCameraRect = TanUtil.getWorldBoundary (topPadding, bottomPadding, rightPadding, leftPadding);
		// This offset of the padded boundary's center is added back onto the camera position every
		// frame.
		fixedCenter = originCameraRect.center;
		pointerSprite = GetComponent<SpriteRenderer> ();
		thisTrans = transform;
	}

	public void startGuide(Transform target)
	{	
		targetTrans = target;
		StartCoroutine (guide ());

	}

	IEnumerator guide()
	{
		while(true)
		{
			originCameraRect.center = TanUtil.vector2(mainCameraTrans.position) + fixedCenter;
			// Zooming from size 5 out to 10 gives a scale of 2, which is passed to scaleRect for
			// both axes.
			float scale = mainCamera.orthographicSize / originOrthographicSize;
			cameraRect = TanUtil.scaleRect(scale, scale , originCameraRect);
			// Visibility is tested against cameraRect passed through scaleRect with a factor of
			// 1.1. Hiding and placing the pointer therefore use different rectangles.
			disalbeRect = TanUtil.scaleRect(1.1f, 1.1f, cameraRect);

			if(!disalbeRect.Contains(targetTrans.position))
			{
				thisTrans.up = TanUtil.tailTo2DVector(mainCameraTrans, targetTrans.position);
				thisTrans.position = TanUtil.getInBoundaryVector(targetTrans.position, cameraRect);
				pointerSprite.enabled = true;
			}
			else
			{
				pointerSprite.enabled = false;
			}
			// Yielding null repeats the check once per frame for as long as the coroutine runs,
			// because the loop has no exit condition.
			yield return null;
		}
	}

}
