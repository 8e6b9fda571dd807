/*
 * On reset, chases the player through Move at speed 10 and faces them every 0.03 s in the idle
 * game state. Any hit stops it; 0.6 s later it hides its sprite and bar, shakes the camera, shows
 * the explosion, then calls onDead after 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class BombEnemy : EnemyBase {

	public GameObject explosion;
	public Move move;
	
	private SpriteRenderer sprite;

	protected override void Awake(){
		base.Awake();
		explosion.SetActive(false);
		sprite = GetComponent<SpriteRenderer>();
	}
	
	public override void onReset(){
		base.onReset();
		enemySliders.setVisible(true);
		sprite.color = Color.white;
		move.trackingTarget(playerTrans,10f);
		StartCoroutine(headTo());
	}
	
	private IEnumerator headTo(){
		WaitForSeconds wait = new WaitForSeconds(0.03f);
		while(true){
			if(GameManager.instance.isGameStateIdle()){
				lookAtPlayer();
			}
			yield return wait;
		}
	}

	protected override void attack(){
	}

	public override void onHitted(long damage){
		move.stopMove();
		currHp-=damage;
		enemySliders.updateHealth((float)currHp/(float)hp);
		Invoke("selfDestruct",0.6f);
	}

	private void selfDestruct(){
		sprite.color = Color.clear;
		enemySliders.setVisible(false);
		EZCameraShake.CameraShaker.Instance.ShakeOnce(1.6f, 20f, 0.1f, 0.2f);
		explosion.SetActive(true);
		Invoke("onDead",1.5f);
	}
}
