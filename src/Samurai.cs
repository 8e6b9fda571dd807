using UnityEngine;

/// <summary>
/// The player's swordsman. His move is a dash toward where the drag points, no farther than the
/// drag range of the saved level; the dash ends at that point or at a wall, and each dash is one
/// turn. Things that reach him while he stands take his health, and at zero the stage is lost.
/// </summary>
public class Samurai : MonoBehaviour, IDamagable {

	public Sword sword;
	public SamuraiStatus status;
	public Animator animator;
	public TurnManager turnManager;
	public FourWayBoundDetector boundDetector;
	public SquashAndStretch squashAndStretch;
	public FootPrintMaker footPrintMaker;
	public float dashSpeed = 45f;
	public bool isWin;
	/// <summary>
	/// The skill object of each skill sword, by sword index; the other entries stay empty.
	/// </summary>
	public GameObject[] skills;
	/// <summary>
	/// The boss of the raid (bossMode scene only): his dash tells it that he starts moving.
	/// </summary>
	public InfiniteBossEnemy bossEnemy;

	Transform thisTrans;
	Collider2D swordHitBox;
	float dragRange;
	long currHealth;
	bool isDashing;
	Vector3 dashTarget;
	Vector3 dashDirection;

	void Awake () {
		thisTrans = transform;
		swordHitBox = sword.GetComponent<Collider2D> ();
		swordHitBox.enabled = false;
		dragRange = LevelDesign.getDragRange (PrefManager.instance.getIntValue ("dragRangeLevel"));
	}

	void Start () {
		// SamuraiStatus has worked out the full health, sword bonus included, in its Awake.
		currHealth = status.health;
		// The player's ticker charges the sword skill; the foot print maker's drops the prints.
		GetComponent<TimeTicker> ().start ();
		footPrintMaker.timeTicker.start ();
	}

	/// <summary>
	/// The dash that a drag of the given world length and direction gives: at most the drag range.
	/// </summary>
	public Vector3 getDashVector (Vector3 drag) {
		return drag.normalized * System.Math.Min (drag.magnitude, dragRange);
	}

	/// <summary>
	/// The player's move. Refused while a dash runs, after the win and outside the idle state (pause,
	/// end of the game).
	/// </summary>
	public void dash (Vector3 drag) {
		Vector3 dashVector = getDashVector (drag);
		if (isDashing || isWin || dashVector == Vector3.zero || !GameManager.instance.isGameStateIdle ()) {
			return;
		}
		dashDirection = dashVector.normalized;
		dashTarget = thisTrans.position + dashVector;
		isDashing = true;
		if (bossEnemy != null) {
			bossEnemy.onPlayerMoveStart ();
		}
		swordHitBox.enabled = true;
		footPrintMaker.makeFootPrintOn ();
		SoundManager.instance.playEffect ("baldo", false, false);
	}

	void Update () {
		if (!isDashing) {
			return;
		}
		thisTrans.position = Vector3.MoveTowards (thisTrans.position, dashTarget, dashSpeed * Time.deltaTime);
		if (isWallAhead ()) {
			endDash ();
		} else if (Vector3.Distance (thisTrans.position, dashTarget) < 0.01f) {
			endDash ();
		}
	}

	/// <summary>
	/// A wall on the side he runs toward stops him, and he squashes against it.
	/// </summary>
	bool isWallAhead () {
		boundDetector.castRay ();
		if ((dashDirection.y > 0 && boundDetector.isSomethingExistOnTop ()) || (dashDirection.y < 0 && boundDetector.isSomethingExistOnBottom ())) {
			squashAndStretch.playAnim (SquashAndStretch.UP_DOWN_SIDE);
			return true;
		}
		if ((dashDirection.x > 0 && boundDetector.isSomethingExistOnRight ()) || (dashDirection.x < 0 && boundDetector.isSomethingExistOnLeft ())) {
			squashAndStretch.playAnim (SquashAndStretch.RIGHT_LEFT_SIDE);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The turn goes on when the dash ends, so the turn's subscribers see where he stopped and the
	/// hits of this dash.
	/// </summary>
	void endDash () {
		stopDash ();
		turnManager.goNextTurn ();
		ifSkillUsableThenUse ();
	}

	/// <summary>
	/// A charge is usable on the turn after it completes, so the dash after the charge fires the
	/// current sword's skill and the charge starts again.
	/// </summary>
	void ifSkillUsableThenUse () {
		if (status.isSkillUsable ()) {
			skills [PrefManager.instance.getIntValue ("currentSword")].SetActive (true);
			status.onUseSkill ();
		}
	}

	void stopDash () {
		isDashing = false;
		swordHitBox.enabled = false;
		footPrintMaker.makeFootPrintOff ();
	}

	public void win () {
		isWin = true;
		stopDash ();
		sword.gameObject.SetActive (false);
		// The win animation's event shakes the camera and blows the end wind (AnimationCameraShaker).
		animator.Play ("anim_player_win");
	}

	public void onHitted (long damage) {
		if (isWin || GameManager.instance.isEndGame) {
			return;
		}
		currHealth = System.Math.Max (0L, currHealth - damage);
		status.updateHealth (currHealth);
		if (currHealth.Equals (0L)) {
			stopDash ();
			animator.Play ("anim_player_dead");
			StageResult.isSuccess = false;
			GameManager.instance.endGame ();
		}
	}

	/// <summary>
	/// Heals by the given amount, up to the full health.
	/// </summary>
	public void onHealed (float amount) {
		currHealth = System.Math.Min (status.health, currHealth + (long)amount);
		status.updateHealth (currHealth);
	}

	/// <summary>
	/// Doubles the sword's size; the skill that calls it puts it back with Sword.returnOriginScale.
	/// </summary>
	public void doubleAttack () {
		sword.transform.localScale = sword.transform.localScale * 2f;
	}

	/// <summary>
	/// Shurikens and beasts hurt him only while he stands: in a dash his sword meets them. The blasts
	/// of the enemies (EnemyTrajectory) hurt him either way.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("EnemyTrajectory")) {
			onHitted (other.GetComponent<EnemyTrajectory> ().damage);
		} else if (isDashing) {
			return;
		} else if (other.CompareTag ("Monster")) {
			Monster monster = other.GetComponent<Monster> ();
			onHitted (monster.damage);
			monster.disappear ();
		} else if (other.CompareTag ("Beast")) {
			Beast beast = other.transform.parent.GetComponent<Beast> ();
			beast.attack ();
			onHitted (beast.damage);
		}
	}
}
