/*
 * A boss variant of PatternEnemy that uses "BossPatternGenerator" and a LevelDesign attack
 * interval. On reset, it sets hp and its parent's scale from the current stage.
 */
using UnityEngine;

public class PatternBossEnemy : PatternEnemy
{
    protected override void Awake()
    {
        base.Awake();

        attackInterval = LevelDesign.getPatternBossAttackInterval();
        // The tick starts at the full interval.
        tick = attackInterval;
        patternGenerator = GameObject.Find("BossPatternGenerator").GetComponent<PatternGenerator>();

    }

    public override void onReset()
    {
        base.onReset();

        int currStage = PrefManager.instance.getIntValue("currStage");
        this.hp = LevelDesign.getBossEnemyHealth(currStage);
        this.currHp = hp;

        // Stage 1 reads place[0]. The parent is scaled so that the whole boss object grows.
        float bossScale = EnemyPlacer.instance.place[currStage - 1].bossScale;
        this.thisTrans.parent.transform.localScale = new Vector2(bossScale, bossScale);


        resetStatusBar();


    }
}
