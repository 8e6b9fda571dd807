/*
 * Holds gameplay tuning numbers as public static fields rather than constants, so any runtime
 * assignment changes the value every reader sees for the rest of the process.
 */
using UnityEngine;

public class LevelManager {
    #region life
    /// <summary>
    /// LifeManager adds lifeIncreaseAmount and subtracts lifeDecreaseAmount per call on a slider
    /// value; one increase offsets about 28.6 decreases (0.04 / 0.0014), and from 1.0 about 714
    /// decreases reach 0.
    /// </summary>
    public static float lifeDecreaseAmount = 0.0014f;
    public static float lifeIncreaseAmount = 0.04f;
    public static long scoreIncreaseAmount = 11;
    #endregion

    #region attack
    public static int primaryAttackDamage = 150;
    public static int primaryAttackAdditionDamage = 30;
    #endregion

    #region crystal
    public static int crystalLife = 1000;
    public static int crystalLifeIcreasementAmount = 200;
    #endregion

    #region passive
    public static int swordMasterDamage = 0;
    public static int swordMasterAdditionDamage = 33;
    public static int soulGatherPercent = 0;
    public static int soulGatherAdditionPercent = 3;
    public static int darkMagicPercent = 0;
    public static int darkMagicAdditionPercent = 3;
    public static int fireMagicPercent = 0;
    public static int fireMagicAdditionPercent = 3;
    public static int iceMagicPercent = 0;
    public static int iceMagicAdditionPercent = 3;
    public static int lightningMagicPercent = 0;
    public static int lightningMagicAdditionPercent = 3;
    public static int poisonMagicPercent = 0;
    public static int poisonMagicAdditionPercent = 3;
    public static int passiveCostIncreasementAmount = 300;
    #endregion

    #region EnemyStage
    public static float enemyStageRate = 1.01f;
    public static float enemyStageHealthAmount = 15;
    #endregion

    #region Enemy
    public static float enemyPrimaryDamage = 40f;
    public static float enemyPrimaryDamageAddtionAmount = 0.5f;
    public static float enemyPrimaryHealth = 185; 
    public static float speedDamageRate = 0.7f;
    public static float speedHealthRate = 0.6f;
    public static float tankerDamageRate = 2.4f;
    public static float tankerHealthRate = 1.7f;
    public static float magicianDamageRate = 1.5f;
    public static float magicianHealthRate = 0.4f;
    public static float commanderDamageRate = 3f;
    public static float commanderHealthRate = 7;
    public static float healerDamageRate = 0.2f;
    public static float healerHealthRate = 8;
    public static float elementalDamageRate = 3;
    public static float elementalHealthRate = 5.5f;
    public static float paladinDamageRate = 2f;
    public static float paladinHealthRate = 6.5f;
    public static float dragonDamageRate = 10f;
    public static float dragonHealthRate = 17f;
    #endregion

    #region Other
    public static int maxUpgradeMagicLevel = 30;
    public static int tickUnit = 10;
    public static int rewardSoulPerFiveStage = 5;
    public static int rewardBossRate = 3;
    public static int slotOpenCost = 100;
    public static int initEnemyNumber = 15;
    #endregion
}
