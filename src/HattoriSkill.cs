/*
 * Runs a timed skill sequence through Invoke. Enabling shows the letter, shakes the camera and
 * schedules startSkill, which swaps the trajectory, attacks and schedules the later steps.
 * endSkill restores the trajectories and returns the player to idle half a second later. While the
 * skill is active, its trigger deals the sword's damage.
 */
using UnityEngine;

public class HattoriSkill : Skill {

	public Sword sword;
	public GameObject skillTwo;
	public Animator playerAnimator;
	public GameObject hitAnim;
	public GameObject blinkAnim;
	public Samurai player;
	public HattoriTrajectory trajectory;
	public HattoriTrajectory guide;

	protected override void OnEnable(){
		
		letter.SetActive (true);
		Invoke ("startSkill", skillDelay);

		EZCameraShake.CameraShaker.Instance.ShakeOnce(6.0f, 13.0f, 0.4f, 0.4f);
		SoundManager.instance.playEffect ("skillOn",false,false);

	}

	protected override void startSkill(){

		trajectory.onSkillStart ();
		guide.onSkillEnd ();

		player.doubleAttack ();

		SoundManager.instance.playEffect (sound,false,false);
		// Counted from startSkill, delayedSkill runs at 0.7 s and the crack sound plays at 1.4 s.
		// shakeCamera also lands at 1.4 s, because delayedSkill schedules it 0.7 s later.
		Invoke ("delayedSkill", 0.7f);

		Invoke ("playCrackSound",1.4f);

	}

	private void playCrackSound(){
		SoundManager.instance.playEffect ("crack",false,false);
	}

	private void delayedSkill(){

		skill.SetActive (true);
		playerAnimator.Play ("anim_player_fly");
		sword.gameObject.SetActive (false);

		Invoke ("shakeCamera", 0.7f);
	}

	private void shakeCamera(){
		EZCameraShake.CameraShaker.Instance.ShakeOnce(24.0f, 28.0f, 0.4f, 0.4f);
		hitAnim.SetActive (true);

		// Turning the object off and on again makes it pass through disable and enable even if it
		// was already active.
		blinkAnim.SetActive (false);
		blinkAnim.SetActive (true);
	}

	public override void endSkill(){

		trajectory.onSkillEnd ();
		guide.onSkillEnd ();

		base.endSkill ();
		Invoke ("returnToIdle", 0.5f);
	}

	private void returnToIdle(){
		// After a win, the idle pose and the sword are left unchanged, but hitAnim is still
		// hidden.
		if(!player.isWin){
			playerAnimator.Play("anim_player_idle");
			sword.gameObject.SetActive (true);
			sword.returnOriginScale ();
		}
		
		hitAnim.SetActive (false);
	}

	private void OnTriggerEnter2D(Collider2D other){
		
		if (other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().onHitted (sword.damage);
		} else if (other.CompareTag ("Enemy")) {
			other.GetComponent<EnemyBase> ().onHitted (sword.damage);
		} else if(other.CompareTag("Beast")){
			// Beast colliders sit on a child object, so the Monster is taken from the parent.
			other.gameObject.transform.parent.GetComponent<Monster>().onHitted(sword.damage);
		}
	}
}
