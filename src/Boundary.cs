/*
 * Colliders tagged Monster or SwordAura that enter this trigger get their own onTouchBoundary
 * call.
 */
using UnityEngine;

public class Boundary : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){
		if(other.tag.Equals("Monster")){
			other.GetComponent<Monster>().onTouchBoundary();
		} else if(other.tag.Equals("SwordAura")){
			other.GetComponent<SwordAura>().onTouchBoundary();
		}
	}
}
