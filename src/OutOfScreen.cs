/*
 * Watches targetTransform and fires onOutOfBoundary when it leaves the screen area plus a margin,
 * checking every checkFrequencySec seconds in a coroutine. The coroutine starts in Start or
 * through startCheck. With shotOnce set, the first hit stops the check; otherwise the event fires
 * on every check while the target stays outside.
 */
using UnityEngine;
using System.Collections;

public class OutOfScreen : MonoBehaviour
{
    public float margin = 1f; //버퍼 
    public float checkFrequencySec = 0.05f;
    public Transform targetTransform;
    public bool startCheckOnStart = true;
    public bool shotOnce = true;
    public EventDelegate onOutOfBoundary;
    float boundaryX;
    float boundaryY;
    const string CHECK_BOUNDARY = "checkOutOfBoundary";

	void Start () 
    {
        // The top-right screen corner in world units sets the bounds. The check mirrors it about
        // the world origin, so it matches the visible area only when the camera is centered at
        // zero.
        Vector2 boundaryPos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));

        // A corner at (5, 3) with margin 1 gives bounds of plus or minus 6 in x and plus or minus
        // 4 in y.
        boundaryX = boundaryPos.x + margin;
        boundaryY = boundaryPos.y + margin;

        if (startCheckOnStart)
        {
            // Starting the coroutine by name lets stopCheck stop it by the same name.
            StartCoroutine(CHECK_BOUNDARY);
        }
	}

    IEnumerator checkOutOfBoundary()
    {
        WaitForSeconds wait = new WaitForSeconds(checkFrequencySec);

        while (true)
        {
            if (isOutOfBoundary())
            {
                onOutOfBoundary.Execute();

                if (shotOnce)
                {
                    stopCheck();
                }
            }

            yield return wait;
        }
    }

    bool isOutOfBoundary()
    {
        if (boundaryX < targetTransform.position.x || targetTransform.position.x < -boundaryX)
        {
            return true;
        }
        
        if (boundaryY < targetTransform.position.y || targetTransform.position.y < -boundaryY)
        {
            return true;
        }

        return false;
    }

    public void startCheck()
	{
        StartCoroutine(CHECK_BOUNDARY);  
	}

    public void stopCheck()
    {
        StopCoroutine(CHECK_BOUNDARY);
    }
}
