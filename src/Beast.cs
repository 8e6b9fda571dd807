/*
 * Drives a large enemy built on Monster. On enable it sets health from the current stage and
 * starts a coroutine that turns the sprite toward the player while the game state is idle. It also
 * subscribes to game state changes, which switch between the move and idle animations and start or
 * stop a coroutine that matches animator speed to TimeEffector's time scale. Hits lower health and
 * can end in dead, which runs once and schedules returnToPool.
 */
using UnityEngine;
using System.Collections;

public class Beast : Monster {
	
	public EnemySliders enemySliders;
	public Animator animator;

	private TweenAlpha hittedAnim;
	private Transform spriteTrans;
	
	private long maxHealth;
	private string lastAnimatorState;
	private bool isDead;
	private Coroutine syncTimeEffectorRoutine;

	protected override void Awake(){
		base.Awake();
		hittedAnim = GetComponentInChildren<TweenAlpha>();
		// Delay between death and returnToPool; dead hands it to Invoker.
		returnToPoolSec = 1.5f;
		// The first 2D collider found on this object or its children becomes the hit box.
		hitBox = GetComponentsInChildren<Collider2D>()[0];
	}
	
	protected override void OnEnable(){
		base.OnEnable();
		isDead = false;
		// Subscribed on each enable and removed in OnDisable, so a pooled instance holds one
		// subscription at a time.
		GameManager.instance.onGameStateChange += onGameStateChange;
		int currStage = PrefManager.instance.getIntValue("currStage");
		// Both fields get the stage health, so the slider ratio in onHitted starts at 1.
		maxHealth = health  = LevelDesign.getBeastEnemyHealth(currStage);
		// The loop ends once isDead is set; Unity also stops it when the object is deactivated.
		StartCoroutine(headTo());
		animator.Play("beast_idle");
	}
	
	protected override void resetRef(){
		GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
		player = playerObj.GetComponent<Samurai>();
		playerTrans = playerObj.transform;
		sparkPool = GameObject.FindGameObjectWithTag("SparkMaker").GetComponent<EZObjectPools.EZObjectPool>();
		hitDisplayer = GameObject.FindGameObjectWithTag("HitLabel").GetComponent<HitDisplayer>();
		// Caches the sprite's transform; the headToPlayerDirection override turns this child
		// instead of the root.
		spriteTrans = sprite.gameObject.transform;
	}
	
	protected override void playDeadAnim(){
		headToPlayerDirection();
		animator.Play("dead");
	}
	
	protected override void headToPlayerDirection(){
		TanUtil.headTo2D(spriteTrans,playerTrans.position);
	}
	
	private IEnumerator headTo(){
		WaitForSeconds wait = new WaitForSeconds(0.03f);
		while(!isDead){
			// Re-aims every 0.03 s, but only while the game state is idle.
			if(GameManager.instance.isGameStateIdle()){
				headToPlayerDirection();
			}
			yield return wait;
		}
	}
	
	protected override void returnToPool(){
		move.stopMove();
		move.onlyRunGameIdle = true;
		gameObject.SetActive(false);
	}

	public override void knockback(){
		if(isDead){
			return ;
		}
		// Calls the base version, not the sprite-only override, and the next line reads
		// thisTrans.up as the push direction.
		base.headToPlayerDirection();
		Vector2 knockbackDirVec = thisTrans.up;
		// Example: at (1,2) facing straight up, the target is (1,8), which posToInScreenBoundary
		// then clamps into the screen.
		Vector2 targetPos = new Vector2(thisTrans.position.x,thisTrans.position.y)+knockbackDirVec*6f;
		// The rotation is reset only after the direction has been read, so the push keeps its aim
		// while the body returns upright.
		thisTrans.localRotation = Quaternion.identity;
		move.onInstantMoveEnd = knockbackEvent;
		// Lets the instant move run outside the idle game state; onKnockbackEnd turns this back
		// on.
		move.onlyRunGameIdle = false;
		move.moveInstantTarget(posToInScreenBoundary(targetPos),20f);
	}
	
	public override void onKnockbackEnd(){
		move.onlyRunGameIdle = true;
		move.isInstantMove = false;
		move.isTrackingTargetMove = true;
	}

	public void onGameStateChange(GameState state){
		if(isDead){
			return ;
		}
		switch(state){
			case GameState.IDLE:
				// resume time effector
				if(syncTimeEffectorRoutine != null){
					StopCoroutine(syncTimeEffectorRoutine);
				}
				syncTimeEffectorRoutine = StartCoroutine(syncTimeEffector());
				animator.Play("beast_move");
				break;
			default:
				// Any non-idle state stops the speed sync, leaving animator.speed at its last
				// value.
				if(syncTimeEffectorRoutine != null){
					StopCoroutine(syncTimeEffectorRoutine);
					syncTimeEffectorRoutine = null;
				}
				animator.Play("beast_idle");
				break;
		}
	}

	//speed animation speed same as current time effector's time scale
	private IEnumerator syncTimeEffector(){
		WaitForSeconds wait = new WaitForSeconds(0.1f);
		float lastTimeEffectorTimeScale = TimeEffector.instance.TimeScale;
		float timeEffectorTimeScale = lastTimeEffectorTimeScale;
		animator.speed = lastTimeEffectorTimeScale;
		while(true){
			timeEffectorTimeScale = TimeEffector.instance.TimeScale;
			// Checked every 0.1 s; animator.speed is written only when the scale actually changes.
			if(!lastTimeEffectorTimeScale.Equals(timeEffectorTimeScale)){
				lastTimeEffectorTimeScale = timeEffectorTimeScale;
				animator.speed = lastTimeEffectorTimeScale;
			}
			yield return wait;
		}
	}

	public override void onHitted(long damage){
		health-=damage;
		// Example: 30 of 120 health left puts the slider at 0.25.
		enemySliders.updateHealth((float)health/(float)maxHealth);
		if(health <= 0){
			enemySliders.gameObject.SetActive(false);
			dead();
		} else {
			hittedAnim.ResetToBeginning();
			hittedAnim.PlayForward();
		}
	}

	public override void OnDisable(){
		GameManager.instance.onGameStateChange -= onGameStateChange;
	}
	
	public void attack(){
		// Remembers whether the beast was moving so onAttackAnimEnd can go back to it; any other
		// state counts as idle.
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("beast_move")){
			lastAnimatorState = "beast_move";
		}else {
			lastAnimatorState = "beast_idle";
		}
		animator.Play("beast_attack");
	}
	
	public void onAttackAnimEnd(){
		animator.Play(lastAnimatorState);
	}

	//for test
	public void kill(){
		dead();
	}

	protected override void dead(){
		// After the first call, later hits or kill calls change nothing.
		if(isDead){
			return ;
		}
		isDead = true;
		stopMove();

		hitDisplayer.reportKill();
		sprite.sortingOrder = VALUE_ORDER_IN_LAYER_DEAD;
		gameObject.layer = defaultLayer;
		// The pool return waits returnToPoolSec, 1.5 s, while the dead animation plays.
		Invoker.InvokeDelayed(returnToPool,returnToPoolSec);
		move.isTrackingTargetMove=false;
		playDeadAnim();
	}

}
