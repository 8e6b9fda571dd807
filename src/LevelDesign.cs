/*
 * Static game-balance values: attack intervals and infinite-boss stats, plus linear formulas by
 * stage or level for enemy attack, health, coins, player stats, drag range and upgrade prices.
 * currentPhase is shared state that scales the infinite boss's speed and lightning count.
 */
using UnityEngine;

public class LevelDesign : MonoBehaviour {

	/// <summary>
	/// Phase 1 gives the infinite boss speed 10 and no lightning.
	/// </summary>
	public static int currentPhase = 1;

	//Player

	public static float getNormalAttackInterval(){
		return 1.0f;
	}

	public static float getSpeedAttackInterval(){
		return 1.2f;
	}

	public static float getDoubleAttackInterval(){
		return 1.4f;
	}

	public static float getPatternAttackInterval(){
		return 1.8f;
	}

	//Enemy

	public static float getPatternBossAttackInterval(){
		return 3.0f;
	}

	public static float getTeleportBossAttackInterval(){
		return 0.8f;
	}

	public static float getSummonerBossAttackInterval(){
		return 2.4f;
	}

	public static float getSwordAuraBossAttackInterval(){
		return 1.6f;
	}

	public static float getInfiniteBossAttackInterval(){
		return 4.0f;
	}

	public static float getInfiniteBossMoveSpeed(){
		// Grows by 10 per phase; for example, phase 3 gives 30.
		return 10 * currentPhase;
	}

	public static long getInfiniteBossHealth(){
		return 199000;
	}

	public static long getInfiniteBossAttack(){
		return 300;
	}

	public static long getInfiniteBossShurikenAttack(){
		return 100;
	}

	public static int getInfiniteBossLightningNum(){
		// Phases other than 2 and 3 get 0 lightning.
		int lightningNum = 0;
		switch (currentPhase) {
			case 2:
				lightningNum = 4;
				break;
			case 3:
				lightningNum = 12;
				break;
		}

		return lightningNum;
	}

	//Both

	public static float getGachaProb(){
		return 4.0f;
	}

	public static long getEnemyAttack(int stage){

		long baseAtack = 90;
		long increaseAmount = 3;

		// Stage 1 gives 90, and stage 11 gives 90 + 3*10 = 120.
		long attack = baseAtack + increaseAmount * (stage-1);

		return attack;
	}

	public static long getBossEnemyAttack(int stage){
		int bossAttackRatio = 3;
		// Uses the normal formula at three times the stage. For example, stage 5 gives
		// getEnemyAttack(15) = 90 + 3*14 = 132.
		return getEnemyAttack (stage * bossAttackRatio);
	}

	public static long getCoinAmount(int stage){

		long baseCoin = 10;
		long increaseAmount = 5;
		
		long amount = baseCoin + increaseAmount * (stage-1);

		return amount;
	}

	public static long getBossEnemyHealth(int stage){
		
		int bossHealthRatio = 6;
		
		// Stages 5, 10 and 35 use ratio 4 instead of 6. For example, stage 10 gives (100 + 15*9) *
		// 4 = 940.
		switch (stage) {
		case 5:
			bossHealthRatio = 4;
			break;
		case 10:
			bossHealthRatio = 4;
			break;
		case 35:
			bossHealthRatio = 4;
			break;
		}
		
		return getEnemyHealth (stage) * bossHealthRatio;

	}

	public static long getBeastEnemyHealth(int stage){
		int bossHealthRatio = 10;
		// For example, stage 3 gives (100 + 15*2) * 10 = 1300.
		return getEnemyHealth (stage) * bossHealthRatio;
	}

	public static long getEnemyHealth(int stage){
		long baseHealth = 100;
		long increaseAmount = 15;
		long health = baseHealth + increaseAmount * (stage-1);
		return health;
	}

	public static float getDragRange(int level){
		
		float minDragRange = 9.0f;//9
		float maxDragRange = 11.5f;//11.5
		
		float maxLevel = getDragRangeMaxLevel ();
		
		// Grows by 2.5 / 50 = 0.05 per level from 9 at level 1. Level 50 gives 9 + 0.05*49 =
		// 11.45.
		float dragRange = minDragRange + (maxDragRange - minDragRange) / maxLevel * (level-1);
		return dragRange;
	}

	public static long getHealth(int level){
		
		long baseHealth = 100;
		long healthIncreaseAmount = 10;
		
		// Level 1 gives 100, and level 120 gives 100 + 10*119 = 1290.
		long health = baseHealth + healthIncreaseAmount * (level - 1);
		return health;
	}

	public static long getAttack(int level){

		long baseAttack = 101;
		long attackIncreaseAmount = 3;

		// Level 1 gives 101, and level 120 gives 101 + 3*119 = 458.
		long attack = baseAttack + attackIncreaseAmount * (level - 1);
		return attack;
	}

	public static int getDragRangePrice(int nextLevel, int maxLevel, int dragRangeFirstPrice){
		// -1 means past the max level; HealthUIUpdater shows any price of 0 or less as MAX.
		if(nextLevel > maxLevel){
			return -1;
		}

		float coefficient = 100;
		
		// A quadratic curve with its minimum at next level 2, truncated to int. Next level 2 costs
		// the first price, and next level 12 costs 30 + 100*100 = 10030.
		int price = dragRangeFirstPrice + (int)(coefficient * Mathf.Pow (nextLevel - 2 , 2));//curve

		return price;
	}

	public static int getHealthPrice(int nextLevel, int maxLevel, int healthFirstPrice){

		if(nextLevel > maxLevel){
			return -1;
		}

		float coefficient = 50;

		// For example, next level 11 costs 10 + 50*81 = 4060. Next level 1 would cost 60, more
		// than next level 2.
		int price = healthFirstPrice + (int)(coefficient * Mathf.Pow (nextLevel - 2, 2));//curve

		return price;
	}

	public static int getAttackPrice(int nextLevel, int maxLevel, int attackFirstPrice){

		if(nextLevel > maxLevel){
			return -1;
		}

		float coefficient = 50;

		// Same curve and coefficient as health, so both price lists match.
		int price = attackFirstPrice + (int)(coefficient * Mathf.Pow (nextLevel - 2, 2));//curve

		return price;
	}

	public static int getDragRangeMaxLevel(){
		return 50;
	}

	public static int getHealthMaxLevel(){
		return 120;
	}

	public static int getAttackMaxLevel(){
		return 120;	
	}

	public static int getDragRangeFirstPrice(){
		return 30;
	}

	public static int getHealthFirstPrice(){
		return 10;
	}

	public static int getAttackFirstPrice(){
		return 10;
	}
}
