/*
 * Skill whose trigger deals the sword's damage to anything tagged Monster, Enemy or Beast. For a
 * Beast, the Monster component is taken from the collider's parent.
 */
using UnityEngine;

public class LightSkill : Skill {

	public Sword sword;

	private void OnTriggerEnter2D(Collider2D other){
		
		if (other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().onHitted (sword.damage);
		} else if (other.CompareTag ("Enemy")) {
			other.GetComponent<EnemyBase> ().onHitted (sword.damage);
		} else if(other.CompareTag("Beast")){
			other.gameObject.transform.parent.GetComponent<Monster>().onHitted(sword.damage);
		}
	}
}
