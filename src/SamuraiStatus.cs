/*
 * Drives the player's health and skill bars from the sword saved in preferences. Awake loads max
 * health, raised by the sword's health percentage, and the sword's skill charge interval; Update
 * eases both bars toward currHealth and currSkill. For skill swords, onTick charges step by step
 * and, when full, starts the charge effects and sword-specific setup and makes the skill usable on
 * the next turn. onUseSkill resets all of that charge state.
 */
using UnityEngine;

public class SamuraiStatus : MonoBehaviour, ITickable {

	public UISlider healthBar;
	public UILabel healthLabel;
	public UISlider skillBar;
    public long health;
	public TweenAlpha animHealthBar;
	public GameObject skillChargeEffect;
	public TweenAlpha skillChargeAnim;
	public TweenColor skillChargeSwordAnim;
	public SpriteRenderer swordSprite;
	public UISprite skillBarSprite;
	public SunwukongTrajectory sunwukongTrajectory;
	public HattoriTrajectory hanzoTrajectory;
	public GameObject lightning;
	public Sheild sheild;

    TurnManager turnManager;
    long currTurn;
	bool isSkillReady;
	float currHealth;
	float skill;
	float currSkill;
	/// <summary>
	/// The turn on which the charged skill may be used; -1 means none.
	/// </summary>
	long skillTurn = -1;
    bool isSkillSword;

    protected float tick;
    /// <summary>
    /// Charge target for tick; setSpec replaces it with the sword's skillInterval.
    /// </summary>
    public float attackInterval = 0.6f;

	private int currentSwordIndex;

	private const int INDEX_SWORD_DEFAULT = 0;
	private const int INDEX_SWORD_NICE_SHOT = 1;
	private const int INDEX_SWORD_BLADE = 2;
	private const int INDEX_SWORD_CAHRLES = 3;
	private const int INDEX_SWORD_BANG = 4;
	private const int INDEX_SWORD_APORIA = 5;
	private const int INDEX_SWORD_FLOWER = 6;
	private const int INDEX_SWORD_HAMMER = 7;
	private const int INDEX_SWORD_ROSE = 8;
	private const int INDEX_SWORD_GOOD = 9;
	private const int INDEX_SWORD_CROSSWALK = 10;
	private const int INDEX_SWORD_DELECIOUS = 11;
	private const int INDEX_SWORD_FALME = 12;
	private const int INDEX_SWORD_AQUA = 13;
	private const int INDEX_SWORD_LIGHT = 14;
	private const int INDEX_SWORD_DARK = 15;
	private const int INDEX_SWORD_PINK = 16;
	private const int INDEX_SWORD_SHURIKEN = 17;
	private const int INDEX_SWORD_GHOST = 18; 
	private const int INDEX_SWORD_WIND = 19;
	private const int INDEX_SWORD_HEALTH = 20;
	private const int INDEX_SWORD_ATTACK = 21;
	private const int INDEX_SWORD_IZANAMI = 22;
	private const int INDEX_SWORD_SUNWUKONG = 23;
	private const int INDEX_SWORD_SAIN = 24;
	private const int INDEX_SWORD_YINGYANG = 25;
	private const int INDEX_SWORD_IZANAGI = 26;
	private const int INDEX_SWORD_HANZO = 27;
	private const int INDEX_SWORD_LIGHTNING = 28;
	private const int INDEX_SWORD_ZHANG_FEI = 29;
	private const int INDEX_SWORD_GUAN_YU = 30;
	private const int INDEX_SWORD_LU_BU = 31;

	void Awake () {
		// Needs a scene object named @TurnManager that carries a TurnManager component.
		turnManager = GameObject.Find ("@TurnManager").GetComponent<TurnManager> ();			
		isSkillSword = isSkillSwordFuc ();
		setSpec ();
	}

	void setSpec () {
		currentSwordIndex = PrefManager.instance.getIntValue ("currentSword");

        health = LevelDesign.getHealth(PrefManager.instance.getIntValue("healthLevel"));
		float plusHealth = SwordItemInfo.instance.swords [currentSwordIndex].health;
        // For example, base health 200 with a sword bonus of 15 gives 200 + 30 = 230; the int cast
        // drops any fraction of the bonus.
        health += (int)(health * (plusHealth / 100f));

        currHealth = health;
		skill = 5.0f;
		currSkill = 0f;
		skillBar.value = 0f;
		healthLabel.text = LanguageManager.instance.translate ("hp") +
			currHealth + " / " + health;

		attackInterval = SwordItemInfo.instance.swords [currentSwordIndex].skillInterval;
	}

    public void updateHealth(long health) {
        currHealth = health;
		healthLabel.text = LanguageManager.instance.translate ("hp") +
			currHealth + " / " + this.health;
		animHealthBar.ResetToBeginning ();
		animHealthBar.PlayForward ();
    }

    public void updateSkill(float skill) {
        currSkill = skill;
    }

    void Update() {
        // Each frame closes part of the gap to the target, so the bars glide instead of jumping.
        healthBar.value = Mathf.Lerp(healthBar.value, currHealth / health, Time.deltaTime * 5.0f);
        skillBar.value = Mathf.Lerp(skillBar.value, currSkill, Time.deltaTime * 5.0f);
    }

    public virtual void onTick() {
		if (!isSkillSword) {
			return;
		}

		if (isSkillReady == false) {
			// Each tick adds 0.02, so with attackInterval 0.6 the skill is ready after about 30
			// ticks.
			tick += 0.02f;
			if (tick > attackInterval) {
				tick = attackInterval;
				isSkillReady = true;
				lightning.SetActive (true);
				ifSunwugongSkillOnThenChangeUI ();
				ifSheildAbleThenCharge ();
				// isSkillUsable compares for equality, so the skill can be used only on the turn
				// right after charging finishes.
				skillTurn = turnManager.getTurn () + 1;
				skillChargeEffect.SetActive (true);
				skillChargeAnim.ResetToBeginning ();
				skillChargeAnim.PlayForward ();
				skillChargeSwordAnim.PlayForward ();
				skillChargeSwordAnim.PlayForward ();
				SoundManager.instance.playEffect ("charge", false, false);
			}
			// Sends the charge as a 0 to 1 fraction to be the skill bar's target.
			updateSkill (tick / attackInterval);
		}

    }

	void ifSunwugongSkillOnThenChangeUI () {
		if (currentSwordIndex.Equals (INDEX_SWORD_SUNWUKONG)) {
			sunwukongTrajectory.onSkillStart ();
		} if (currentSwordIndex.Equals (INDEX_SWORD_HANZO)) {
			hanzoTrajectory.onSkillStart ();
		}
	}

	void ifSheildAbleThenCharge () {
		// The Izanami and Hanzo swords also charge the shield when their skill becomes ready.
		if (currentSwordIndex.Equals (INDEX_SWORD_IZANAMI) || currentSwordIndex.Equals (INDEX_SWORD_HANZO)) {
			sheild.chargeSheildSkill ();
		}
	}

	/// <summary>
	/// Only the fourteen sword indices listed here have a chargeable skill; for any other sword,
	/// onTick returns at once.
	/// </summary>
	bool isSkillSwordFuc () {

		bool isSkill = false;

		switch (PrefManager.instance.getIntValue ("currentSword")) {
		case INDEX_SWORD_FALME:
			isSkill = true;
			break;
		case INDEX_SWORD_AQUA:
			isSkill = true;
			break;
		case INDEX_SWORD_LIGHT:
			isSkill = true;
			break;
		case INDEX_SWORD_DARK:
			isSkill = true;
			break;
		case INDEX_SWORD_PINK:
			isSkill = true;
			break;
		case INDEX_SWORD_SHURIKEN:
			isSkill = true;
			break;
		case INDEX_SWORD_GHOST:
			isSkill = true;
			break;
		case INDEX_SWORD_WIND:
			isSkill = true;
			break;
		case INDEX_SWORD_SUNWUKONG:
			isSkill = true;
			break;
		case INDEX_SWORD_IZANAMI:
			isSkill = true;
			break;
		case INDEX_SWORD_SAIN:
			isSkill = true;
			break;
		case INDEX_SWORD_YINGYANG:
			isSkill = true;
			break;
		case INDEX_SWORD_HANZO:
			isSkill = true;
			break;
		case INDEX_SWORD_LIGHTNING:
			isSkill = true;
			break;
		}

		return isSkill;
	}

	/// <summary>
	/// Clears the ready state and the charge, so onTick starts charging again from zero and
	/// isSkillUsable returns false.
	/// </summary>
	public void onUseSkill () {
		skillChargeAnim.enabled = false;
		skillChargeSwordAnim.enabled = false;
		tick = 0f;
		isSkillReady = false;
		skillTurn = -1;
		currSkill = 0f;
		skillBar.value = 0f;
		swordSprite.color = Color.white;
		skillBarSprite.color = Color.white;
		lightning.SetActive (false);
	}

	public bool isSkillUsable () {
		if (skillTurn.Equals (turnManager.getTurn ())) {
			return true;
		} 
		return false;
	}
}
