/*
 * Maps sword indices to preference keys and inventory sprite names. getPrefName accepts 0 through
 * numOfItem - 1 and returns the prefix plus the index; getUISpriteName covers the constants 0 to
 * 31 and returns an empty string for any other index.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour {
    public const string prefixPrefItem = "sword";
    /// <summary>
    /// Bounds getPrefName only; getUISpriteName does not read it.
    /// </summary>
    public const int numOfItem = 29;

    /// <summary>
    /// These are private, so callers pass raw integers that must equal the switch cases below.
    /// </summary>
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

    public static string getPrefName(int index) {
        // Both guards give an empty string: getPrefName(-1) and getPrefName(29) return empty,
        // while getPrefName(28) returns sword28, so indices 29 to 31 get no key despite their
        // constants.
        if (index < 0) {
            return string.Empty;
        }
        else if (index + 1 > numOfItem) {
            return string.Empty;
        }

        return prefixPrefItem + index; 
    }

    public static string getUISpriteName(int index) {
        // The sprite name usually repeats the index, but 22 gives 24_inven, 24 gives 25_inven and
        // 25 gives 22_inven, so the index cannot stand in for the name.
        switch (index) {
            case INDEX_SWORD_DEFAULT:
                return "0_inven";
            case INDEX_SWORD_NICE_SHOT:
                return "1_inven";
            case INDEX_SWORD_BLADE:
                return "2_inven";
            case INDEX_SWORD_CAHRLES:
                return "3_inven";
            case INDEX_SWORD_BANG:
                return "4_inven";
            case INDEX_SWORD_APORIA:
                return "5_inven";
            case INDEX_SWORD_FLOWER:
                return "6_inven";
            case INDEX_SWORD_HAMMER:
                return "7_inven";
            case INDEX_SWORD_ROSE:
                return "8_inven";
            case INDEX_SWORD_GOOD:
                return "9_inven";
            case INDEX_SWORD_CROSSWALK:
                return "10_inven";
            case INDEX_SWORD_DELECIOUS:
                return "11_inven";
            case INDEX_SWORD_FALME:
                return "12_inven";
            case INDEX_SWORD_AQUA:
                return "13_inven";
            case INDEX_SWORD_LIGHT:
                return "14_inven";
            case INDEX_SWORD_DARK:
                return "15_inven";
            case INDEX_SWORD_PINK:
                return "16_inven";
            case INDEX_SWORD_SHURIKEN:
                return "17_inven";
            case INDEX_SWORD_GHOST:
                return "18_inven";
            case INDEX_SWORD_WIND:
                return "19_inven";
            case INDEX_SWORD_HEALTH:
                return "20_inven";
            case INDEX_SWORD_ATTACK:
                return "21_inven";
            case INDEX_SWORD_IZANAMI:
                return "24_inven";
            case INDEX_SWORD_SUNWUKONG:
                return "23_inven";
            case INDEX_SWORD_SAIN:
                return "25_inven";
            case INDEX_SWORD_YINGYANG:
                return "22_inven";
            case INDEX_SWORD_IZANAGI:
                return "26_inven";
            case INDEX_SWORD_HANZO:
                return "27_inven";
            case INDEX_SWORD_LIGHTNING:
                return "28_inven";
            case INDEX_SWORD_ZHANG_FEI:
                return "29_inven";
            case INDEX_SWORD_GUAN_YU:
                return "30_inven";
            case INDEX_SWORD_LU_BU:
                return "31_inven";
        }

        // Any index without a case, negatives included, falls through to an empty name.
        return string.Empty;
    }
}
