/*
 * Skill trigger that applies the sword's damage to colliders tagged Monster, Enemy or Beast; Beast
 * hits go to the Monster on the collider's parent.
 */
using UnityEngine;

public class DarkSkill : Skill {

	public Sword sword;

	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Monster")){
			other.GetComponent<Monster>().onHitted(sword.damage);
		} else if(other.CompareTag("Enemy")){
			other.GetComponent<EnemyBase>().onHitted(sword.damage);
		} else if(other.CompareTag("Beast")){
			other.gameObject.transform.parent.GetComponent<Monster>().onHitted(sword.damage);
		}
		
	}
}
