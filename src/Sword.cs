using UnityEngine;

/// <summary>
/// The swordsman's blade. Its damage comes from the saved attack level; its hit box is on only
/// during a dash (Samurai turns it on and off), and what it touches then takes the damage.
/// </summary>
public class Sword : MonoBehaviour {

	public long damage;

	Vector3 originScale;

	void Awake () {
		damage = LevelDesign.getAttack (PrefManager.instance.getIntValue ("attackLevel"));
		originScale = transform.localScale;
	}

	public void returnOriginScale () {
		transform.localScale = originScale;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().onHitted (damage);
		} else if (other.CompareTag ("Enemy")) {
			other.GetComponent<EnemyBase> ().onHitted (damage);
		} else if (other.CompareTag ("Beast")) {
			// A Beast's collider sits on a child, so the Monster is on its parent.
			other.gameObject.transform.parent.GetComponent<Monster> ().onHitted (damage);
		}
	}
}
