/*
 * Knocks back a Monster touched by the skill's trigger, or the Beast on the parent of a
 * Beast-tagged collider.
 */
using UnityEngine;

public class WindSkill : Skill {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().knockback ();
		} else if (other.CompareTag ("Beast")) {
			other.gameObject.transform.parent.GetComponent<Beast> ().knockback ();
		}
	}
}
