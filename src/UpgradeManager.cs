/*
 * Static formulas for upgrade values and prices. Drag range grows linearly from 9 at level 1 to 15
 * at level 37. Each price grows geometrically from its first price and is -1 once nextLevel passes
 * maxLevel.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour {

	public static float getDragRange (int level) {
		float min = 9f;
		float max = 15f;
		float maxLevel = 36;
		return min + (max - min) / maxLevel * (level - 1);
	}

	public static int getHealth (int level) {
		return level;
	}

	public static int getAttack (int level) {
		return level;
	}

	public static int getDragRangePrice (int nextLevel, int maxLevel, int dragRangeFirstPrice) {
		if (nextLevel > maxLevel) {
			return -1;
		}
		float growthRate = 1.2f;
		// At nextLevel 2 the price is exactly the first price; for example, a first price of 100
		// at nextLevel 4 gives 100 * 1.2^2 = 144 after truncation.
		return (int)(dragRangeFirstPrice * Mathf.Pow (growthRate, nextLevel - 2));
	}

	public static int getHealthPrice (int nextLevel, int maxLevel, int healthFirstPrice) {
		if (nextLevel > maxLevel) {
			return -1;
		}
		float growthRate = 1.08f;
		return (int)(healthFirstPrice * Mathf.Pow (growthRate, nextLevel - 2));
	}

	public static int getAttackPrice (int nextLevel, int maxLevel, int attackFirstPrice) {
		if (nextLevel > maxLevel) {
			return -1;
		}
		float growthRate = 1.08f;
		return (int)(attackFirstPrice * Mathf.Pow (growthRate, nextLevel - 2));
	}
}
