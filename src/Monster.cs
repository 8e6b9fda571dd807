/*
 * A pooled 2D enemy whose stats come from its type and the saved stage and mode prefs each time it
 * is enabled. While it is active, a coroutine switches its collider and rigidbody on or off
 * depending on its distance from the player and its position. It starts moving only when
 * onSpwanEnd is called: it either tracks the player or moves along Vector2.up. onHitted lowers
 * health until dead() runs the death sequence. knockback, disappear and onTouchBoundary share the
 * same Move and RotateAnim flags, which returnToPool and onKnockbackEnd restore.
 */
using UnityEngine;
using System.Collections;
using EZObjectPools;

public class Monster : MonoBehaviour, IDamagable, IBoundaryTouchable
{
    /// <summary>
    /// Chooses health and speed in resetSpec and straight versus tracking behaviour;
    /// setTypeAndSprite changes it at runtime.
    /// </summary>
    public MonsterType type;
    protected Collider2D hitBox;
    protected Rigidbody2D myRigidbody;

    /// <summary>
    /// Reduced by onHitted; reaching zero or below triggers dead(). For example, a TANK starts at
    /// 2, a hit of 1 leaves 1, and a second hit kills it.
    /// </summary>
    public long health;
    public long damage = 1;
    public float speed;

    public SpriteRenderer sprite;
    public EventDelegate knockbackEvent;

    protected Samurai player;
    protected Transform playerTrans;
    protected Transform thisTrans;
    protected Move move;

    public RotateAnim rotateAnim;
    protected EZObjectPool sparkPool;
    protected HitDisplayer hitDisplayer;

    /// <summary>
    /// Seconds between dead() and returnToPool, during which the death movement from playDeadAnim
    /// plays out.
    /// </summary>
    protected float returnToPoolSec = 0.6f;

    /// <summary>
    /// Centred on the world origin and used only to clamp knockback targets in
    /// posToInScreenBoundary.
    /// </summary>
    protected Rect mapBoundary;

    protected int collisionLayer;
    protected int defaultLayer;

    /// <summary>
    /// Holds the up vector from before knockback rotates the transform; onKnockbackEnd writes it
    /// back.
    /// </summary>
    protected Vector2 beforeKnockBack;

    /// <summary>
    /// Live monsters draw at order 12; dead or removed monsters drop to 7 so they render beneath
    /// live ones.
    /// </summary>
    public const int VALUE_ORDER_IN_LAYER_IDLE = 12;
    public const int VALUE_ORDER_IN_LAYER_DEAD = 7;


    /// <summary>
    /// A single cached wait reused by every pass of checkNeedCollider, so no new object is created
    /// every 0.05 seconds.
    /// </summary>
    protected WaitForSeconds wait = new WaitForSeconds(0.05f);

    protected virtual void Awake()
    {
        thisTrans = this.transform;
        move = GetComponent<Move>();
        collisionLayer = LayerMask.NameToLayer("Collision");
        defaultLayer = LayerMask.NameToLayer("Default");
        // Bound to the method by its name string, so renaming onKnockbackEnd breaks the knockback
        // callback.
        knockbackEvent = new EventDelegate(this, "onKnockbackEnd");
        mapBoundary = new Rect();
        mapBoundary.width = GlobalConstants.WORLD_BOUNDARY_WIDTH;
        mapBoundary.height = GlobalConstants.WORLD_BOUNDARY_HEIGHT;
        // Center is set after width and height because setting center positions the rect from its
        // current size, giving x from -width/2 to width/2.
        mapBoundary.center = Vector2.zero;

        // Fills playerTrans before OnEnable starts checkNeedCollider, which reads it on its first
        // pass.
        resetRef();

        hitBox = GetComponent<Collider2D>();
        myRigidbody = GetComponent<Rigidbody2D>();

    }

    /// <summary>
    /// Runs on every reuse from the pool: stats are re-read, motion is stopped, the Collision layer
    /// and idle sorting are restored, and the distance check restarts.
    /// </summary>
    protected virtual void OnEnable()
    {
        resetSpec();
        stopMove();
        gameObject.layer = this.collisionLayer;
        this.sprite.sortingOrder = VALUE_ORDER_IN_LAYER_IDLE;

        StartCoroutine(checkNeedCollider());
    }

    /// <summary>
    /// Runs every 0.05 seconds while the object is active. More than 13 units from the player, the
    /// hitbox is disabled and the body sleeps; otherwise both are on. The position checks that
    /// follow override this: beyond |y| 18 or |x| 15 they are forced back on. For example, at (16,
    /// 0) with the player at the origin, the distance of 16 turns physics off, and x &gt; 15 turns
    /// it back on in the same pass.
    /// </summary>
    private IEnumerator checkNeedCollider()
    {
        while(true)
        {
            if(Vector2.Distance(playerTrans.position, thisTrans.position) > 13.0f)
            {
                if(hitBox.enabled.Equals(true)) hitBox.enabled = false;
                myRigidbody.Sleep();
            }
            else
            {
                if(hitBox.enabled.Equals(false)) hitBox.enabled = true;
                myRigidbody.WakeUp();
            }

            // 게임화면 y축 씹힘 개선
            if (thisTrans.position.y > 18.0f)
            {
                if (hitBox.enabled.Equals(false)) hitBox.enabled = true;
                myRigidbody.WakeUp();
            }
            else if (thisTrans.position.y < -18.0f)
            {
                if (hitBox.enabled.Equals(false)) hitBox.enabled = true;
                myRigidbody.WakeUp();
            }
            // x축 
            if (thisTrans.position.x > 15.0f)
            {
                if (hitBox.enabled.Equals(false)) hitBox.enabled = true;
                myRigidbody.WakeUp();
            }
            else if (thisTrans.position.x < -15.0f)
            {
                if (hitBox.enabled.Equals(false)) hitBox.enabled = true;
                myRigidbody.WakeUp();
            }

            yield return wait;
        }
        
    }

    
    /// <summary>
    /// Calls resetSpec again so that health and speed match the new type immediately.
    /// </summary>
    public void setTypeAndSprite(MonsterType type, Sprite sprite)
    {
        this.type = type;
        this.sprite.sprite = sprite;

        resetSpec();
    }

    /// <summary>
    /// Called from MonsterGroup.onSpawnEnd. Tracking types follow playerTrans; straight types get a
    /// fixed upward direction and their speed.
    /// </summary>
    public virtual void onSpwanEnd()
    {
        if (isTrackingType())
        {
            move.trackingTarget(playerTrans, speed);
        }
        else
        {
            move.direction = Vector2.up;
            move.speed = speed;
        }
    }

    /// <summary>
    /// Damage depends on stage or mode; health and speed depend on type. Each TRACKING_ type shares
    /// stats with its straight counterpart. A type outside the six cases keeps the previous health
    /// and speed.
    /// </summary>
    protected void resetSpec()
    {
        int currStage = PrefManager.instance.getIntValue("currStage");
        GameMode currMode = (PrefManager.instance.getIntValue("mode").Equals(0)) ? GameMode.STAGE : GameMode.INFINITE;

        if (currMode.Equals(GameMode.STAGE))
        {
            damage = LevelDesign.getEnemyAttack(currStage);
        }
        else
        {
            damage = LevelDesign.getInfiniteBossShurikenAttack();
        }


        switch (type)
        {
            case MonsterType.NORMAL:
                health = 1;
                speed = 10.0f;
                break;
            case MonsterType.SPEED:
                health = 1;
                speed = 19.0f;
                break;
            case MonsterType.TANK:
                health = 2;
                speed = 8.0f;
                break;

            case MonsterType.TRACKING_NORMAL:
                health = 1;
                speed = 10.0f;
                break;
            case MonsterType.TRACKING_SPEED:
                health = 1;
                speed = 19.0f;
                break;
            case MonsterType.TRACKING_TANK:
                health = 2;
                speed = 8.0f;
                break;
        }

    }

    private bool isTrackingType()
    {
        if (type.Equals(MonsterType.TRACKING_NORMAL)) return true;
        if (type.Equals(MonsterType.TRACKING_SPEED)) return true;
        if (type.Equals(MonsterType.TRACKING_TANK)) return true;

        return false;
    }

    /// <summary>
    /// The objects tagged Player, SparkMaker and HitLabel must exist when Awake runs, because their
    /// components are fetched immediately.
    /// </summary>
    protected virtual void resetRef()
    {
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        player = playerObj.GetComponent<Samurai>();
        playerTrans = playerObj.transform;

        rotateAnim = GetComponentInChildren<RotateAnim>();
        sparkPool = GameObject.FindGameObjectWithTag("SparkMaker").GetComponent<EZObjectPool>();
        hitDisplayer = GameObject.FindGameObjectWithTag("HitLabel").GetComponent<HitDisplayer>();
    }

    /// <summary>
    /// Only these three types toggle rotateAnim.onlyRunGameIdle in knockback, death and pool
    /// return.
    /// </summary>
    protected bool isStraightType()
    {
        if (type.Equals(MonsterType.NORMAL) || type.Equals(MonsterType.SPEED) || type.Equals(MonsterType.TANK)) return true;
        return false;
    }

    public virtual void onHitted(long damage)
    {
        health -= damage;

        if (health <= 0)
        {
            dead();
        }
    }

    /// <summary>
    /// Emits a spark at the current position (the pooled object returned is not used), counts the
    /// kill, and leaves the Collision layer set in OnEnable. It then schedules returnToPool after
    /// returnToPoolSec and stops tracking before the death movement starts.
    /// </summary>
    protected virtual void dead()
    {
        stopMove();

        // 피격시 튀는 스파크.
        GameObject _;
        sparkPool.TryGetNextObject(thisTrans.position, Quaternion.identity, out _);


        hitDisplayer.reportKill();

        //콜라이더 비활성화
        this.sprite.sortingOrder = VALUE_ORDER_IN_LAYER_DEAD;

        gameObject.layer = defaultLayer;

        Invoker.InvokeDelayed(returnToPool, returnToPoolSec);
        move.isTrackingTargetMove = false;

        playDeadAnim();
    }

    /// <summary>
    /// Same cleanup as dead() but returns to the pool at once, with no spark, no kill report and no
    /// death movement.
    /// </summary>
    public virtual void disappear()
    {
        stopMove();
        this.sprite.sortingOrder = VALUE_ORDER_IN_LAYER_DEAD;

        gameObject.layer = defaultLayer;
        move.isTrackingTargetMove = false;
        returnToPool();
    }

    /// <summary>
    /// Identical to disappear(): the monster is removed immediately when it touches the boundary.
    /// </summary>
    public void onTouchBoundary()
    {
        stopMove();
        this.sprite.sortingOrder = VALUE_ORDER_IN_LAYER_DEAD;

        gameObject.layer = defaultLayer;
        move.isTrackingTargetMove = false;
        returnToPool();
    }

    /// <summary>
    /// Takes the up vector after turning toward the player as the flight direction, then resets the
    /// rotation. It then moves at 25 with onlyRunGameIdle cleared; returnToPool sets that flag
    /// back.
    /// </summary>
    protected virtual void playDeadAnim()
    {
        headToPlayerDirection();
        Vector2 dir = thisTrans.up;

        thisTrans.localRotation = Quaternion.identity;
        move.onlyRunGameIdle = false;
        move.speed = 25.0f;
        move.direction = dir;
        move.move();


        if (isStraightType())
        {
            rotateAnim.onlyRunGameIdle = false;
        }
    }

    protected virtual void headToPlayerDirection()
    {
        TanUtil.headTo2D(thisTrans, playerTrans.position);
    }

    /// <summary>
    /// Restores the Move and RotateAnim flags that knockback and playDeadAnim clear, so that the
    /// next pooled use starts clean. Deactivation also stops the checkNeedCollider coroutine.
    /// </summary>
    protected virtual void returnToPool()
    {
        move.stopMove();
        move.onlyRunGameIdle = true;

        if (isStraightType())
        {
            rotateAnim.onlyRunGameIdle = true;
        }

        gameObject.SetActive(false);
    }

    protected virtual void stopMove()
    {
        move.stopMove();
    }

    public void playAttackAnim()
    {
        
    }

    /// <summary>
    /// Saves the facing and turns with headToPlayerDirection. The target is the position plus 6
    /// units along the resulting up vector, clamped to mapBoundary, and the monster moves there at
    /// 20. For example, from (0, 10) with up (0, 1), the target is (0, 16) unless yMax is smaller.
    /// onInstantMoveEnd is set so that onKnockbackEnd runs afterwards.
    /// </summary>
    public virtual void knockback()
    {
        this.beforeKnockBack = thisTrans.up;
        headToPlayerDirection();

        Vector2 headingDirection = thisTrans.up;
        Vector2 moveTo = new Vector2(thisTrans.position.x, thisTrans.position.y) + headingDirection * 6.0f;
        thisTrans.localRotation = Quaternion.identity;
        move.onInstantMoveEnd = knockbackEvent;
        move.onlyRunGameIdle = false;
        move.moveInstantTarget(posToInScreenBoundary(moveTo), 20.0f);

        if (isStraightType())
        {
            rotateAnim.onlyRunGameIdle = false;
        }
    }

    /// <summary>
    /// Clamps each axis on its own. For example, if xMax were 10, then (12, 3) becomes (10, 3) and
    /// y is unchanged.
    /// </summary>
    protected Vector2 posToInScreenBoundary(Vector2 originPos)
    {
        Vector2 ownPos = originPos;
        if(originPos.x > mapBoundary.xMax)
        {
            ownPos.x = mapBoundary.xMax;
        }
        else if (originPos.x < mapBoundary.xMin)
        {
            ownPos.x = mapBoundary.xMin;
        }
        if (originPos.y > mapBoundary.yMax)
        {
            ownPos.y = mapBoundary.yMax;
        }
        else if (originPos.y < mapBoundary.yMin)
        {
            ownPos.y = mapBoundary.yMin;
        }

        return ownPos;
    }

    /// <summary>
    /// Sets isTrackingTargetMove true for every type, including straight ones.
    /// </summary>
    public virtual void onKnockbackEnd()
    {
        thisTrans.up = beforeKnockBack;
        move.onlyRunGameIdle = true;
        if (isStraightType())
        {
            rotateAnim.onlyRunGameIdle = true;
        }
        move.isInstantMove = false;
        move.isTrackingTargetMove = true;
    }

    public virtual void OnDisable()
    {
        
    }
}
