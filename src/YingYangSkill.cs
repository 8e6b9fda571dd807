/*
 * Runs the ying-yang sword skill. Enabling it shakes the camera and schedules startSkill, which
 * shows the skill, plays the flying animation and hides the sword, then 0.7 seconds later shakes
 * harder and shows the hit and blink effects. Its trigger deals the sword's damage to Monster,
 * Enemy and Beast colliders, and endSkill returns the player to idle 0.5 seconds later unless they
 * have won.
 */
using UnityEngine;

public class YingYangSkill : Skill {

	public Sword sword;
	public GameObject skillTwo;
	public Animator playerAnimator;
	public GameObject hitAnim;
	public GameObject blinkAnim;
	public Samurai player;

	protected override void OnEnable () {
		Invoke ("startSkill", skillDelay);
		EZCameraShake.CameraShaker.Instance.ShakeOnce (6f, 13f, 0.4f, 0.4f);
		SoundManager.instance.playEffect ("baldo", false, false);
	}

	protected override void startSkill () {
		skill.SetActive (true);
		SoundManager.instance.playEffect (sound, false, false);
		playerAnimator.Play ("anim_player_fly");
		sword.gameObject.SetActive (false);
		Invoke ("shakeCamera", 0.7f);
		Invoke ("playCrackSound", 0.7f);
	}

	void playCrackSound () {
		SoundManager.instance.playEffect ("crack", false, false);
	}

	void shakeCamera () {
		EZCameraShake.CameraShaker.Instance.ShakeOnce (24f, 28f, 0.4f, 0.4f);
		hitAnim.SetActive (true);
		blinkAnim.SetActive (false);
		// Turning the object off and on again restarts the blink even if it was already active.
		blinkAnim.SetActive (true);
	}

	public override void endSkill() {
		base.endSkill ();
		Invoke ("returnToIdle", 0.5f);
	}

	void returnToIdle () {
		if (!player.isWin) {
			playerAnimator.Play ("anim_player_idle");
			sword.gameObject.SetActive (true);
			sword.returnOriginScale ();
		}
		hitAnim.SetActive (false);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().onHitted (sword.damage);
		} else if (other.CompareTag ("Enemy")) {
			other.GetComponent<EnemyBase> ().onHitted (sword.damage);
		} else if (other.CompareTag ("Beast")) {
			other.gameObject.transform.parent.GetComponent<Monster> ().onHitted (sword.damage);
		}
	}
}
