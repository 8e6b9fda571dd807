/*
 * Moves its transform every frame in one of three modes: toward a fixed point, chasing a target
 * transform, or plain translation along direction at speed. The public methods pick a mode by
 * setting the isInstantMove and isTrackingTargetMove flags, and timed moves use Invoke to schedule
 * changeToNormalMove, which falls back to translation. With no GameManager the object always
 * translates. Otherwise it moves only while the game is idle, unless onlyRunGameIdle is off, and
 * affectByTimeEffector multiplies each step by the shared time scale.
 */
using UnityEngine;

public class Move : MonoBehaviour {

    public bool headToTarget = true;
    public bool onlyRunGameIdle = true;

    public float speed;
    public Vector3 direction;

    public float flipSpeed;
    /// <summary>
    /// flipMoveSpeed flips this flag to switch speed back and forth between flipSpeed and
    /// originSpeed.
    /// </summary>
    private bool isFlipToFlipSpeed = true;
    public float originSpeed;

    public float instantMoveSpeed;
    public float trackingMoveSpeed;

    public bool isInstantMove;
    public bool isTrackingTargetMove;
    public EventDelegate onInstantMoveEnd;

    /// <summary>
    /// When the object is closer to the instant-move target than this distance, it counts as
    /// arrived.
    /// </summary>
    private float arrivedConstant = 0.01f;
    private float cachedInstantMoveSpeed;
    private Transform thisTrans;
    private Vector3 instantMoveTarget;
    private Transform trackingTargetTrans;

    private const string FUNC_CHANGE_TO_NORMAL_MOVE = "changeToNormalMove";

    public bool affectByTimeEffector;

    void Awake () {
        thisTrans = this.transform;
        // Captures the serialized speed so that flipMoveSpeed and startMoveWithInitialSpeed can
        // restore it later.
        originSpeed = speed;
	}

    void Update() {
        move();
    }

    public virtual void move() {
        if (GameManager.instance == null) {
			thisTrans.Translate (direction * Time.deltaTime * speed);
        } else if (GameManager.instance.isGameStateIdle() || !onlyRunGameIdle) {
            if (isInstantMove) {
                if (affectByTimeEffector) {
                    thisTrans.position = Vector3.MoveTowards(thisTrans.position, instantMoveTarget, Time.deltaTime * instantMoveSpeed * TimeEffector.instance.TimeScale);
                } else {
                    thisTrans.position = Vector3.MoveTowards(thisTrans.position, instantMoveTarget, Time.deltaTime * instantMoveSpeed);
                }
				// onInstantMoveEnd fires again on every frame that the object stays at the target,
				// until another mode is chosen.
				if (onInstantMoveEnd != null && Vector3.Distance (thisTrans.position, instantMoveTarget) < arrivedConstant) {
					onInstantMoveEnd.Execute ();
				}
            } else if (isTrackingTargetMove && !trackingMoveSpeed.Equals(0f)) {
                if (trackingTargetTrans != null) {
                    if (affectByTimeEffector) {
                        thisTrans.position = Vector3.MoveTowards(thisTrans.position,
							trackingTargetTrans.position, Time.deltaTime * trackingMoveSpeed * TimeEffector.instance.TimeScale);
                    } else {
                        thisTrans.position = Vector3.MoveTowards(thisTrans.position,
							trackingTargetTrans.position, Time.deltaTime * trackingMoveSpeed);
                    }
                    if (headToTarget) {
						// Sets the local up axis to point away from the target in the XY plane.
						thisTrans.up = -(new Vector2(trackingTargetTrans.position.x, trackingTargetTrans.position.y) - 
							new Vector2(thisTrans.position.x, thisTrans.position.y));
                    }
                }
            } else {
                if (affectByTimeEffector) {
                    thisTrans.Translate(direction * Time.deltaTime * speed * TimeEffector.instance.TimeScale);
                } else {
                    thisTrans.Translate(direction * Time.deltaTime * speed);
                }
            }
        }
    }

    public void flipMoveSpeed() {
        if (isFlipToFlipSpeed) {
            isFlipToFlipSpeed = false;
            speed = flipSpeed;
        } else {
            isFlipToFlipSpeed = true;
            speed = originSpeed;
        }
    }

    public void moveInstantTarget(Vector3 target, float duration, float speed) {
        instantMoveTarget = target;
        instantMoveSpeed = speed;
        isInstantMove = true;
        isTrackingTargetMove = false;
        // Cancels the fallback from any earlier timed move, so the new duration is counted from
        // now.
        if (IsInvoking(FUNC_CHANGE_TO_NORMAL_MOVE)) {
            CancelInvoke(FUNC_CHANGE_TO_NORMAL_MOVE);
        }
        Invoke(FUNC_CHANGE_TO_NORMAL_MOVE, duration);
    }

    /// <summary>
    /// Unlike the timed overload, this move has no fallback and lasts until another mode is chosen.
    /// </summary>
    public void moveInstantTarget(Vector3 target, float speed) {
        instantMoveTarget = target;
        instantMoveSpeed = speed;
        isInstantMove = true;
        isTrackingTargetMove = false;
        CancelInvoke(FUNC_CHANGE_TO_NORMAL_MOVE);
    }

    public void moveInstantTargetAfter(Vector3 target, float speed, float sec) {
        instantMoveTarget = target;
		// Speed stays zero until moveInstantInvoker restores the cached speed after sec seconds,
		// so the object waits in place first.
		instantMoveSpeed = 0f;
        cachedInstantMoveSpeed = speed;
        isInstantMove = true;
        isTrackingTargetMove = false;
        CancelInvoke(FUNC_CHANGE_TO_NORMAL_MOVE);
        Invoke("moveInstantInvoker", sec);
    }

    public void trackingTarget(Transform target, float speed) {
        isInstantMove = false;
        isTrackingTargetMove = true;
        trackingTargetTrans = target;
        trackingMoveSpeed = speed;
        CancelInvoke(FUNC_CHANGE_TO_NORMAL_MOVE);
    }

    void moveInstantInvoker() {
        instantMoveSpeed = cachedInstantMoveSpeed;
    }

    void changeToNormalMove() {
        isInstantMove = false;
        isTrackingTargetMove = false;
    }

    /// <summary>
    /// Zeroes every speed and the direction and clears both modes; startMoveWithInitialSpeed alone
    /// restores speed but not direction, so the object stays still until a direction is set.
    /// </summary>
    public void stopMove() {
        instantMoveSpeed = 0f;
        trackingMoveSpeed = 0f;
        flipSpeed = 0f;
        speed = 0f;
        isInstantMove = false;
        isTrackingTargetMove = false;

		trackingMoveSpeed = 0f;
		trackingTargetTrans = null;
        direction = Vector3.zero;
    }

    public void startMoveWithInitialSpeed() {
        // Restores the speed captured in Awake; it does not touch direction or the flip toggle.
        speed = originSpeed;
    }

    public Transform getTargetTransform() {
        return trackingTargetTrans;
    }
}
