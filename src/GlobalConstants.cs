/*
 * Shared names for preference keys, layers, sounds, scenes and tags, plus a few numbers. Each
 * string must match its asset, tag, scene or preference key exactly, case included.
 */
using UnityEngine;

public static class GlobalConstants {
    /// <summary>
    /// Not-found marker; LanguageManager.indexOf returns it when no word id matches.
    /// </summary>
    public const int INT_NULL = -1;
    public const string STRING_NULL = "";
    #region PlayerPref
    public const string PREF_BEST_SCORE = "bestScore";
    public const string PREF_COIN = "coin";
    /// <summary>
    /// Same text as ItemInfo.prefixPrefItem, from which keys such as sword5 are built.
    /// </summary>
    public const string PREF_SWORD = "sword";
    public const string PREF_CURRENT_SWORD = "currentSword";
    public const string PREF_CHALLENEGE_STAGE = "challengeStage";
    public const string PREF_CURRENT_STAGE = "currentStage";
    #endregion

    #region Layer
    public const string LAYER_COLLISION = "Collision";
    public const string LAYER_DEFAULT = "Default";
    #endregion

    #region Sound
    public const string SOUND_DEAD = "dead";
    #endregion

    #region Scene
    public const string SCENE_START = "start";
    public const string SCENE_LOBBY = "lobby";
    public const string SCENE_IN_GAME = "InGame";
    public const string SCENE_BOSS_MODE = "bossMode";
    public const string SCENE_CHARACTER_CHANGE = "changeCharacter";
    public const string SCENE_CHANGE_MAGIC = "SelectMultiItem";
    #endregion

    #region Tag
    public const string TAG_PLAYER = "Player";
    public const string TAG_ENEMY_GENERATOR = "EnemyGenerator";
    public const string TAG_SPARK_MAKER = "SparkMaker";
    public const string TAG_HIT_DISPLAY = "HitLabel";
    public const string TAG_ENEMY_STATUS_POOL = "EnemyStatusBarPool";
    public const string TAG_SWORD_AURA = "SwordAura";
    public const string TAG_MONSTER = "Monster";
    public const string TAG_RESULT_COLLECTOR = "ResultCollector";
    #endregion

    #region TagValue
    public const string RESULT_KILL = "kill";
    #endregion

    #region World
    public const float WORLD_BOUNDARY_WIDTH = 26f;
    public const float WORLD_BOUNDARY_HEIGHT = 36f;
    #endregion

    /// <summary>
    /// Static but neither const nor readonly, so any assignment changes the value every reader sees
    /// for the rest of the process.
    /// </summary>
    public static float UI_VOLUME = 1f;
}
