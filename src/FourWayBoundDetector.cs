/*
 * Detects colliders next to a sprite on each of its four sides by casting three short rays per
 * side, from both corners and the middle of that edge, and caching the hits. castRay must run
 * after Start has set the half-size offsets. The four isSomethingExistOn queries only read the
 * hits cached by the latest cast, so they stay stale until castRay runs again. Only colliders on
 * layers in layerMask are reported, and only within rayLength of the edge.
 */
using UnityEngine;

public class FourWayBoundDetector : MonoBehaviour 
{
    public SpriteRenderer boundOwnerSprite;
    public Transform boundOwnerTrans;
    public float rayLength;
    public LayerMask layerMask;
    /// <summary>
    /// Half the sprite's world-space width, shrunk by OUT_OF_OWNER_BOUND; set once in Start and
    /// reused by every cast.
    /// </summary>
    float characterHalfWidth;
    float characterHalfHeight;
    RaycastHit2D upRightHit;
    RaycastHit2D upCenterHit;
    RaycastHit2D upLeftHit;

    RaycastHit2D downRightHit;
    RaycastHit2D downCenterHit;
    RaycastHit2D downLeftHit;

    RaycastHit2D rightUpHit;
    RaycastHit2D rightCenterHit;
    RaycastHit2D rightDownHit;

    RaycastHit2D leftUpHit;
    RaycastHit2D leftCenterHit;
    RaycastHit2D leftDownHit;

    /// <summary>
    /// Inset subtracted from each half-size, pulling every ray origin 0.04 world units inside the
    /// sprite's edges.
    /// </summary>
    const float OUT_OF_OWNER_BOUND = 0.04f;

	void Start () 
    {
        // Renderer bounds are in world space and include the object's scale, so a sprite 1 unit
        // wide gives 0.5 - 0.04 = 0.46. This runs once, so later resizing is not picked up.
        characterHalfWidth = boundOwnerSprite.bounds.size.x / 2 - OUT_OF_OWNER_BOUND;
        characterHalfHeight = boundOwnerSprite.bounds.size.y / 2 - OUT_OF_OWNER_BOUND;
    }

    public void castRay()
    {
        // Origins are offsets from boundOwnerTrans.position in both directions, so the ray pattern
        // is centered on that transform rather than on the sprite's bounds.
        Vector2 origin = new Vector2(boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
        upRightHit = Physics2D.Raycast(origin, Vector2.up, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x, boundOwnerTrans.position.y + characterHalfHeight);
        upCenterHit = Physics2D.Raycast(origin, Vector2.up, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
        upLeftHit = Physics2D.Raycast(origin, Vector2.up, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
        downRightHit = Physics2D.Raycast(origin, Vector2.down, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x, boundOwnerTrans.position.y - characterHalfHeight);
        downCenterHit = Physics2D.Raycast(origin, Vector2.down, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
        downLeftHit = Physics2D.Raycast(origin, Vector2.down, rayLength, layerMask);

        // The side rays reuse the corner origins of the vertical rays but cast sideways, so each
        // corner sends one ray in each of its two outward directions.
        origin = new Vector2(boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
        rightUpHit = Physics2D.Raycast(origin, Vector2.right, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y);
        rightCenterHit = Physics2D.Raycast(origin, Vector2.right, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x + characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
        rightDownHit = Physics2D.Raycast(origin, Vector2.right, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y + characterHalfHeight);
        leftUpHit = Physics2D.Raycast(origin, Vector2.left, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y);
        leftCenterHit = Physics2D.Raycast(origin, Vector2.left, rayLength, layerMask);

        origin = new Vector2(boundOwnerTrans.position.x - characterHalfWidth, boundOwnerTrans.position.y - characterHalfHeight);
        leftDownHit = Physics2D.Raycast(origin, Vector2.left, rayLength, layerMask);
    }

    public bool isSomethingExistOnTop()
    {
        // A RaycastHit2D that hit nothing has a null collider, so any one of the three rays
        // hitting is enough to return true.
        if (upRightHit.collider != null)
        {
            return true;    
        }

        if (upCenterHit.collider != null)
        {
            return true;
        }

        if (upLeftHit.collider != null)
        {
            return true;
        }

        return false;
    }

    public bool isSomethingExistOnBottom()
    {
        if (downRightHit.collider != null)
        {
            return true;
        }

        if (downCenterHit.collider != null)
        {
            return true;
        }

        if (downLeftHit.collider != null)
        {
            return true;
        }

        return false;
    }

    public bool isSomethingExistOnRight()
    {
        if (rightUpHit.collider != null)
        {
            return true;
        }

        if (rightCenterHit.collider != null)
        {
            return true;
        }

        if (rightDownHit.collider != null)
        {
            return true;
        }

        return false;
    }

	public bool isSomethingExistOnLeft()
    {
        if (leftUpHit.collider != null)
        {
            return true;
        }

        if (leftCenterHit.collider != null)
        {
            return true;
        }

        if (leftDownHit.collider != null)
        {
            return true;
        }

        return false;
    }
}
