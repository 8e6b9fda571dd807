/*
 * Shows the endless boss's health and skill gauge and feeds the boss's turn logic. The boss pushes
 * health in through updateHealth, while PhaseTrigger and the result screen read ratios from it.
 * Each onTick, skipped in phase 1, fills the skill gauge until it asks the boss to cast. Update
 * eases both bars toward their targets every frame.
 */
using UnityEngine;

public class InfiniteBossStatus : MonoBehaviour, ITickable
{
    public UISlider healthBar;
    public UILabel healthLabel;
    public UILabel topHealthLabel;
    public UISlider skillBar;

    public InfiniteBossEnemy bossEnemy;

    float health;
    float currHealth;
    float skill;
    float currSkill;

    protected float tick;
    float attackInterval = 0.6f;

    void Awake()
    {
        setSpec();
    }

    void setSpec()
    {
        health = LevelDesign.getInfiniteBossHealth();
        healthBar.value = 1;
        currHealth = health;

        currSkill = 0;
        skillBar.value = 0;
        healthLabel.text = "0";
        attackInterval = LevelDesign.getInfiniteBossAttackInterval();
        topHealthLabel.text = LanguageManager.instance.translate("top") + PrefManager.instance.getFloatValue("topInfiniteScore").ToString("N2") + "%";
    }

    public void updateHealth(float currHealth)
    {
        this.currHealth = currHealth;
        // Shows damage dealt on a 0–111 scale, not remaining health; for example, health 1000 with
        // 500 left gives (1 − 0.5) × 111 = 55.50.
        healthLabel.text = ((1 - (currHealth / health)) * 111).ToString("N2");
    }

    public float getRatio()
    {
        return currHealth / health;
    }

    public float clearRatio()
    {
        return (LevelDesign.getInfiniteBossHealth() - currHealth) / health;
    }

    public float getHitPercentage()
    {
        return (1 - (currHealth / health)) * 111;
    }

    public void updateSkill( float skill)
    {
        currSkill = skill;
    }

    void Update()
    {
        // Lerping by 5 × deltaTime moves each bar a fraction of the remaining gap every frame, so
        // the bars ease instead of jumping.
        healthBar.value = Mathf.Lerp(healthBar.value, currHealth / health, Time.deltaTime * 5);
        skillBar.value = Mathf.Lerp(skillBar.value, currSkill, Time.deltaTime * 5);
    }

    public virtual void onTick()
    {
        if(LevelDesign.currentPhase.Equals(1))
        {
            return;
        }
        // Each tick adds 0.02, so with an interval of 0.6 the gauge fills after about 30 ticks. It
        // is clamped at full, and the boss is asked to cast on every tick until resetTick empties
        // it.
        tick += 0.02f;
        if (tick >= attackInterval)
        {
            tick = attackInterval;
        }
        if (tick >= attackInterval)
        {
            waitForMoveEndAndDoSkill();
        }
        updateSkill(tick / attackInterval);
    }

    void waitForMoveEndAndDoSkill()
    {
        if (bossEnemy != null)
        {
            bossEnemy.waitForMoveEndAndDoSkill();
        }
    }

	public void reset()
	{
		healthBar.value = 1;
		skillBar.value = 0;
	}
    public void resetTick()
    {
        tick = 0;
        currSkill = 0;
        skillBar.value = 0;
    }
}
