/*
 * Enemy whose attack takes three steps across turn changes. When the attack gauge fills, attack
 * only sets isWarnable. The next turn change shows the warning and arms isGenable, and the turn
 * after that aims at the player, hides the warning and fires 14 pooled shurikens over 120 degrees.
 * shurikenType picks the pool, the attack interval and the death tint.
 */
using UnityEngine;

public class NormalEnemy : EnemyBase {

	public MonsterType shurikenType;
	public Animator animator;
	public GameObject warning;

	private string shurikenPoolName;
	private SpriteRenderer sprite;
	private bool isWarnable;
	private bool isGenable;
	
	protected override void Awake(){
		base.Awake();
		sprite = GetComponent<SpriteRenderer>();
		animator = GetComponent<Animator>();
		animator.Play("idle");
		setShurikenPoolName();
		isDead = false;
	}
	
	private void setShurikenPoolName(){
		switch(shurikenType){
			case MonsterType.NORMAL:
				shurikenPoolName = "NormalShurikenPool";
				attackInterval = LevelDesign.getNormalAttackInterval();
				// With tick starting at 1, the first tick fills the gauge at once whenever the
				// interval is at most 1.
				tick = 1;
				break;
			case MonsterType.SPEED:
				shurikenPoolName = "SpeedShurikenPool";
				attackInterval = LevelDesign.getSpeedAttackInterval();
				tick = 1;
				break;
			case MonsterType.TANK:
				shurikenPoolName = "TankShurikenPool";
				attackInterval = LevelDesign.getDoubleAttackInterval();
				tick = 1;
				break;
			// Other types keep the inspector attackInterval and set no pool name.
			default :
				break;
		}
	}
	
	protected override void attack(){
		if(isDead){
			return ;
		}
		isWarnable = true;
	}
	
	public override void onReset(){
		base.onReset();
		warning.SetActive(false);
		sprite.color = Color.white;
		animator.Play("idle");
		isWarnable = false;
		isGenable = false;
		isDead = false;
	}
	
	public override void onTurnChange(long turn){
		if(isWarnable){
			if(isDead){
				return ;
			}
			warning.SetActive(true);
			isWarnable = false;
			isGenable = true;
			
		} else if(isGenable){
			// Turns its tail toward the player just before firing, so circularAttack reads the aim
			// from eulerAngles.z.
			TanUtil.tailTo2D(thisTrans,playerTrans.position);
			warning.SetActive(false);
			isGenable = false;
			circularAttack(120,14);
			if(!isDead){
				animator.Play("attack");
			}
		}
	}
	
	private void circularAttack(int angle,int numOfShuriken){
		if(isDead){
			return ;
		}
		// Integer division: 120/14 gives 8, so shots are 8 degrees apart and the seven pairs span
		// −48 to +48 degrees.
		float attackAngle = angle/numOfShuriken;
		for(int i=0;i<numOfShuriken/2;i++){
			GameObject shurikenUpObject = poolContainer.getObject(shurikenPoolName);
			Transform shuriken_up = shurikenUpObject.transform;
			shuriken_up.position = thisTrans.position;
			shuriken_up.Rotate(0,0,thisTrans.eulerAngles.z+i*attackAngle);
			// Moves each shuriken one unit forward along its own rotated up axis.
			shuriken_up.position+=shuriken_up.up;
			shurikenUpObject.GetComponent<Monster>().type = shurikenType;
		
			GameObject shurikenDownObject = poolContainer.getObject(shurikenPoolName);
			Transform shuriken_down = shurikenDownObject.transform;
			shuriken_down.transform.position = thisTrans.position;
			shuriken_down.transform.Rotate(0,0,thisTrans.eulerAngles.z+(-i*attackAngle));
			shuriken_down.position+=shuriken_down.up;
			shurikenDownObject.GetComponent<Monster>().type = shurikenType;
		}
	}
	
	private void trackingSingleAttack(){
		GameObject shurikenObject = poolContainer.getObject(shurikenPoolName);
		shurikenObject.transform.position = thisTrans.position;
		shurikenObject.GetComponent<Monster>().type = shurikenType;
	}
	
	protected override void onDead(){
		// Guard so the death sequence and its rewards run only once.
		if(isDead){
			return ;
		}
		isDead = true;
		timeTicker.stop();
		Invoke("deactivate",1.5f);
		TanUtil.headTo2D(thisTrans,playerTrans.position);
		// The death tint depends on shurikenType; other types keep the current color.
		setSpriteColorToType();
		animator.Play("dead");
		enemySliders.gameObject.SetActive(false);
		rewardItem();
	}

	private void setSpriteColorToType(){
		switch(shurikenType){
			case MonsterType.NORMAL:
				sprite.color = TanUtil.getColorBaseFloat(219,219,219,255);
				break;
			case MonsterType.SPEED:
				sprite.color = TanUtil.getColorBaseFloat(23,255,210,255);
				break;
			case MonsterType.TANK:
				sprite.color = TanUtil.getColorBaseFloat(204,82,255,255);
				break;
		}
	}
}
