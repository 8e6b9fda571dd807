/*
 * Drives the endless-mode boss as a turn-based cycle. One turn aims a dash at the player and draws
 * its guide, and the player's next move sets off the dash and sword slash. Later turns raise a
 * warning, may cast lightning, then face the player and play the attack animation. Health changes
 * go to InfiniteBossStatus, which shows them and, once its skill gauge fills, asks this boss to
 * cast. PhaseTrigger reads that status to interrupt the cycle with phase transitions directed by
 * PhaseDescriptor. Death drops a gacha item and ends the game.
 */
using UnityEngine;

public class InfiniteBossEnemy : EnemyBase
{
	InfiniteBossStatus status;

    public GameObject guideTrajectory;
    public GameObject trajectory;
    public GameObject warning;
    public LineRenderer guideLine;
    public Move move;
    public GameObject roarEffect; 

    public float maxMoveDistance = 6;
    public float maxTrajectoryScale = 3;
    bool isReadyToMove;

    bool isAttacking;
    bool isReadyAttack = true;
    bool isWarnable;
    bool isGenable;
    bool isSkillable;

    Animator animator;
    Transform guideTrajectoryTrans;
    Transform trajectoryTrans;
    Vector3 targetPos;
    public PhaseTrigger phaseEvent;

    protected override void Awake()
    {
        timeTicker = GetComponent<TimeTicker>();

        // The stage index only feeds the stage-based health below, which onReset later replaces
        // with the endless-boss health.
        int currStage = PrefManager.instance.getIntValue("currStage");

        playerTrans = GameObject.Find("Player").transform;
        thisTrans = transform;
        poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
        turnManager = GameObject.Find("@TurnManager").GetComponent<TurnManager>();
        hittedAnim = GetComponent<TweenAlpha>();

        attackInterval = LevelDesign.getInfiniteBossAttackInterval();
        tick = 0;
        hp = LevelDesign.getBossEnemyHealth(currStage);
        currHp = hp;
        animator = GetComponent<Animator>();
        animator.speed = 1;
        animator.Play("idle");

        isDead = false;

        //guide
        guideTrajectoryTrans = guideTrajectory.transform;
        trajectoryTrans = trajectory.transform;

        phaseEvent = GameObject.Find("PhaseDescriptor").GetComponent<PhaseTrigger>();
    }

    protected override void Start()
    {
        base.Start();
        // The boss registers with PhaseDescriptor before changePhase(1) so that the phase-1 intro
        // can call back into it for the roar.
        PhaseDescriptor phaseDes = GameObject.Find("PhaseDescriptor").GetComponent<PhaseDescriptor>();
        phaseDes.bossEnemy = this;
        phaseDes.changePhase(1);
    }


    public override void onReset()
    {
		// The back-reference lets InfiniteBossStatus call waitForMoveEndAndDoSkill when its skill
		// gauge fills.
		status = GameObject.Find("BossStatus").GetComponent<InfiniteBossStatus>();
		status.bossEnemy = this;
		timeTicker.start();

        GameObject pointer = poolContainer.getObject("EnemyGuidePointerPool");
        guidePointer = pointer.GetComponent<GuidePointer>();
        guidePointer.startGuide(thisTrans);

        if(isBoss)
        {
            guidePointer.pointerSprite.sprite = bossPointer;
        }
        else
        {
            guidePointer.pointerSprite.sprite = normalPointer;
        }

        animator.speed = 1;    
        animator.Play("idle");
        warning.SetActive(false);

        isWarnable = false;
        isGenable = false;

        isDead = false;
        // Health comes from the endless-boss setting here, replacing the stage-based value set in
        // Awake.
        hp = LevelDesign.getInfiniteBossHealth();
        currHp = hp;
        attackInterval = LevelDesign.getInfiniteBossAttackInterval();
        tick = 0;
        resetStatusBar();
        lookAtPlayer();
    }

    public override void onHitted(long damage)
    {
        if (isDead) { return; }
        currHp -= damage;
        // Health is clamped at zero so the status label and ratios never pass a full clear; for
        // example, 30 hp left and 50 damage gives 0, not -20.
        if(currHp <= 0)
		{
			currHp = 0;
		}

        GameObject label = poolContainer.getObject("DamageLabelPool");
        label.GetComponent<DamageLabel>().show(damage, thisTrans.position);

        status.updateHealth(currHp);
        // Death skips the hit flash; otherwise the alpha tween restarts from its beginning, so
        // rapid hits replay it.
        if (currHp <= 0)
        {
            onDead();
        }
        else
        {
            hittedAnim.ResetToBeginning();
            hittedAnim.PlayForward();
        }
    }

    protected override void resetStatusBar()
    {
		status.reset();
    }

    protected override void attack()
    {
        if(isDead)
        {
            return;
        }

        // This only raises the warning flag; onTurnChange acts on it on a later turn, once any
        // dash has finished.
        isWarnable = true;
    }

    public override void onTurnChange(long turn)
    {
        if (isReadyAttack && !isGenable && !isWarnable)
        {
            if(isDead)
            {
                return;
            }
            if(!phaseEvent.needPhaseChangeAnim())
            {
                onBossActionEnd();
                isReadyAttack = false;
                // isReadyToMove arms onPlayerMoveStart, so the dash waits for the player's next
                // move rather than the next turn.
                isReadyToMove = true;
                drawGuideLine();
                lookAtPlayer();
            }
            else
            {
                phaseEvent.checkPhaseChange();
            }
        }
        else if (!isAttacking && isWarnable)
        {
            if (isDead)
            {
                return;
            }
            isWarnable = false;
            isGenable = true;
            isReadyAttack = false;
            isAttacking = false;
            // Lightning is skipped in phase 1, and tryTouseSkill itself does nothing unless the
            // status gauge has set isSkillable.
            if (!LevelDesign.currentPhase.Equals(1)) 
            {
                tryTouseSkill();
            }
        }
        else if (isGenable)
        {
            TanUtil.tailTo2D(thisTrans, playerTrans.position);
            isGenable = false;
            isReadyAttack = true;
            isAttacking = false;
            if(!isDead)
            {
                animator.speed = 1f;
                animator.Play("attack");
            }
        }
    }

    void onBossActionEnd()
    {
        phaseEvent.checkPhaseChange();
    }

    public void onPlayerMoveStart()
    {
        // This runs only while a dash is aimed. From here until onAttackAnimEnd, isAttacking stops
        // lookAtPlayer from turning the boss and holds off the warning state.
        if (isReadyToMove)
        {
            isAttacking = true;
            hideGuideLine();
            moveAndSwordAttack();
        }
    }

    public override void lookAtPlayer()
    {
        if (!isAttacking)
        {
            TanUtil.tailTo2D(thisTrans, playerTrans.position);
        }
    }

    void moveAndSwordAttack()
    {
        animator.speed = 1;
		animator.Play("run");
        move.moveInstantTarget(targetPos, LevelDesign.getInfiniteBossMoveSpeed());

        // The end callback is set after the move starts; onMoveEnd clears it so later instant
        // moves do not call it again.
        move.onInstantMoveEnd = new EventDelegate(onMoveEnd);
        
    }

    void onMoveEnd()
    {
        if (isDead)
        {
            return;
        }
        isReadyToMove = false;
        move.onInstantMoveEnd = null;
        Invoke("baldo", 0.2f);
    }
    
    void baldo()
    {
        if (isDead)
        {
            return;
        }
        animator.speed = 1;
        animator.Play("attack");
        // Enabling the trajectory object shows the sword trail; onAttackAnimEnd turns it off
        // again.
        trajectory.SetActive(true);
    }

    void drawGuideLine()
    {
        float length;
        Vector3 dirToPlayer = (playerTrans.position - thisTrans.position).normalized;
        float distance = Vector2.Distance(playerTrans.position, thisTrans.position);
        float extraRadius = 1;
        float scale;

        if (distance - extraRadius > maxMoveDistance)
        {
            length = maxMoveDistance;
            scale = maxTrajectoryScale;
        }
        else
        {
            length = distance - extraRadius;
            float radius = length < 2 ? 2 : length;
            scale = radius / maxMoveDistance * maxTrajectoryScale;
        }

        // targetPos is stored for moveAndSwordAttack, which dashes to it when the player next
        // moves.
        targetPos = thisTrans.position + (dirToPlayer * length);

        guideLine.gameObject.SetActive(true);
        //render line
        guideLine.SetPosition(0, thisTrans.position);
        guideLine.SetPosition(1, targetPos);

        //render guideTrajectory
        guideTrajectory.SetActive(true);
        // The guide is first placed at the boss so that tailTo2D turns it along the dash
        // direction, and only then moved to the target.
        guideTrajectoryTrans.position = thisTrans.position;
        TanUtil.tailTo2D(guideTrajectoryTrans, targetPos);

        //render trajectory;
        TanUtil.tailTo2D(trajectoryTrans, targetPos);
        trajectoryTrans.localScale = scale * Vector2.one;
        guideTrajectoryTrans.localScale = new Vector2(scale, scale);
        guideTrajectoryTrans.position = targetPos;
    }

    void hideGuideLine()
    {
        guideLine.SetPosition(0, Vector3.zero);
        guideLine.SetPosition(1, Vector3.zero);
        guideLine.gameObject.SetActive(false);
        guideTrajectory.SetActive(false);
    }

    protected override void onDead()
    {
        // The guard keeps a second lethal hit from rewarding twice or scheduling another
        // deactivate.
        if (isDead)
        {
            return;
        }
        isDead = true;
        timeTicker.stop();
		// deactivate runs 1.5 s later, while the dead animation below plays.
		Invoke("deactivate", 1.5f);
        TanUtil.headTo2D(thisTrans, playerTrans.position);
        // rewardItem marks the stage a success and ends the game, so every first call here
        // finishes the run.
        rewardItem();

        isDead = true;
        hideGuideLine();
        animator.speed = 1;
        animator.Play("dead");
    }

    public void onAttackAnimEnd()
    {
        isReadyAttack = true;
        isAttacking = false;
        trajectory.SetActive(false);
    }

    public void waitForMoveEndAndDoSkill()
    {
        isSkillable = true;
        isWarnable = true;
    }

    public void tryTouseSkill()
    {
        if(!isSkillable)
        {
            return;
        }

        float randomX = Random.Range(3f, 5f);
        float randomY = Random.Range(4f, 7f);

        // Each bolt is taken from the pool and placed at a random point with x in [-5, 5] and y in
        // [-7, 7]; initSkill shows its warning and arms it for the next turn.
        int lightningNum = LevelDesign.getInfiniteBossLightningNum();
        for (int i = 0; i < lightningNum; i++)
        {
            GameObject lightning = poolContainer.getObject("InfiniteBossSkillPool");
            randomX = Random.Range(-5f, 5f);
            randomY = Random.Range(-7f, 7f);
            lightning.transform.position = new Vector2(randomX, randomY);
            lightning.GetComponent<InfiniteBossLightSkill>().initSkill();
        }
        // Clearing isSkillable and restarting the status gauge means the next cast waits for the
        // gauge to refill.
        isSkillable = false;
        status.resetTick();
    }
    
    /// <summary>
    /// Left empty, so timer ticks do nothing for this boss.
    /// </summary>
    public override void onTick()
    {
    }


    protected override void rewardItem()
    {
        StageResult.isItemGet = true;

        GameObject item = poolContainer.getObject("GachaItemPool");
        item.transform.position = thisTrans.position;
        item.transform.localRotation = Quaternion.Euler(0, 0, 0);
        item.GetComponent<Item>().onReset();
        SoundManager.instance.playEffect("dropGacha", false, false);
        playerTrans.GetComponent<Samurai>().win();

        StageResult.isSuccess = true;
        GameManager.instance.endGame();
    }

    public void playRoarAnim()
    {
        animator.Play("roar");
        Invoke("playRoarEffect", 0.5f);
    }

    public void playIdleAnim()
    {
        animator.Play("idle");
    }


    public void playRoarEffect()
    {
        SoundManager.instance.playEffect("roar", false, false);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 20f, 1f, 1f);
        roarEffect.SetActive(true);
        Invoke("playRoarEndAnim", 2f);
    }

    public void playRoarEndAnim()
    {
        animator.Play("roar_end");
    }
}
