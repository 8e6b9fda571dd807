/*
 * Enemy whose attack takes three steps across turn changes. A full attack gauge sets isWarnable;
 * the next turn change asks the shared PatternGenerator for a shuriken warning at this position
 * with the turn number; the following turn only plays the attack animation. Death runs once, tints
 * the sprite by shurikenType and rewards through the base class.
 */
using UnityEngine;

public class PatternEnemy : EnemyBase {

	public Animator animator;
	public MonsterType shurikenType;
	
	private bool isWarnable;
	private bool isGenable;
	private SpriteRenderer sprite;
	protected PatternGenerator patternGenerator;

	protected override void Awake(){
		base.Awake();
		patternGenerator =  GameObject.Find("PatternGenerator").GetComponent<PatternGenerator>();
		sprite = GetComponent<SpriteRenderer>();
		animator = GetComponent<Animator>();
		animator.Play("idle");
		isDead = false;
		attackInterval = LevelDesign.getPatternAttackInterval();
		// With tick starting at 1, the first tick fills the gauge when the pattern interval is at
		// most 1.
		tick = 1;
	}

	public override void onReset(){
		base.onReset();
		isDead = false;
		sprite.color = Color.white;
		animator.Play("idle");
		isWarnable = false;
		isGenable = false;
	}

	protected override void attack(){
		if(isDead){
			return ;
		}
		isWarnable = true;
	}

	public override void onTurnChange(long turn){
		if(isWarnable){
			if(isDead){
				return ;
			}
			// The turn number is passed along with the position to the generator.
			patternGenerator.warnigShuriken(thisTrans.position,turn);
			isWarnable = false;
			isGenable = true;
			
		} else if(isGenable){
			isGenable = false;
			if(!isDead){
				animator.Play("attack");
			}
		}
	}
	

	protected override void onDead(){
		if(isDead){
			return ;
		}
		timeTicker.stop();
		isDead = true;
		Invoke("deactivate",1.5f);
		TanUtil.headTo2D(thisTrans,playerTrans.position);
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
