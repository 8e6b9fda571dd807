/*
 * Standalone enemy with 5 health. It fires a fan of pooled shurikens on each turn change or when
 * its tick counter fills. lookAtPlayer turns its tail toward the player, and it deactivates itself
 * once health reaches zero.
 */
using UnityEngine;

public class Enemy : MonoBehaviour, IDamagable{

	public EZObjectPools.EZObjectPool shurikenPool;
	public Transform player;
	public EnemySliders enemySliders;
	
	private EZObjectPools.EZObjectPool EnemyStatusBarPool;
	private Transform  thisTrans;
	private float tick;
	private long currenthealth;
	private long health;

	void Awake(){
		thisTrans = GetComponent<Transform>();
		EnemyStatusBarPool = GameObject.FindGameObjectWithTag("EnemyStatusBarPool").GetComponent<EZObjectPools.EZObjectPool>();
		health = 5;
		currenthealth = health;
	}

	void OnEnable(){
	}

	public void onTurnChange(){
		attack();
	}

	public void onTick(){
		float attackIntervalSec = 0.2f;

		// Each tick adds 0.05 against a 0.2 interval; for example, two ticks put the slider at
		// 0.1/0.2 = 0.5.
		tick+=0.05f;
		Debug.Log("tick : "+tick);
		enemySliders.updateAttackInterval(tick/attackIntervalSec);
		if(tick >= attackIntervalSec){
			tick = 0;
			attack();
		}
	}

	private void attack(){
		int numOfShuriken = 10;
		float attackAngle = 8f;
		// Five pairs: one shuriken at +i·8 degrees and one at −i·8 from the enemy's facing, so i =
		// 0 sends two along the facing and the fan spans −32 to +32.
		for(int i=0;i<numOfShuriken/2;i++){
			GameObject shurikenUp;
			shurikenPool.TryGetNextObject(thisTrans.position, Quaternion.identity, out shurikenUp);
			// The shuriken starts at identity rotation, so this Rotate gives it an absolute angle.
			shurikenUp.transform.Rotate(0, 0, thisTrans.eulerAngles.z + i*attackAngle);

			GameObject shurikenDown;
			shurikenPool.TryGetNextObject(thisTrans.position, Quaternion.identity, out shurikenDown);
			shurikenDown.transform.Rotate(0, 0, thisTrans.eulerAngles.z + (-i*attackAngle));
		}
	}

	public void lookAtPlayer(){
		TanUtil.tailTo2D(thisTrans,player.position);
	}
	
	public void onHitted(long damage){
		currenthealth -= damage;
		enemySliders.updateHealth((float)currenthealth/(float)health);
		if(currenthealth <= 0){
			enemySliders.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
	}

}
