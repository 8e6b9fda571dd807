// The start scene: the managers that stay for the whole game (DontDestroyOnLoad), then on to the lobby.
using System.Linq;
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Count of sword prefs made below, and of the names in the inventory's SwordNames table; both
    /// are 32.
    /// </summary>
    public const int NumOfSwords = 32;

    static readonly string[] IntPrefs = {
        "mode", "currStage", "currentStage", "challengeStage", "currentSword", "attackLevel", "healthLevel", "dragRangeLevel",
        "didTutorial", "didInventoryTutorial", "didRate", "doubleCoin", "noAds", "isHiddenGet", "isFromInGameScene",
        "isThirdStageGacha", "bgmOn", "effectOn"
    };
    /// <summary>
    /// Prefs listed here start at 1 and all others at 0. sword0 is the only sword name among them.
    /// </summary>
    static readonly string[] PrefsStartingAtOne = {
        "currStage", "currentStage", "challengeStage", "attackLevel", "healthLevel", "dragRangeLevel", "bgmOn", "effectOn", "sword0"
    };

    static readonly string[] Effects = {
        "Slot", "baldo", "changeSword", "charge", "crack", "dropGacha", "gameOver", "genCoin", "lightning", "openGacha",
        "rewardCoin", "roar", "skillOn", "win", GlobalConstants.SOUND_DEAD
    };
    static readonly string[] Words = {
        "Berserker", "Lightning sword", "The Dark samurai", "boss", "hp", "kill all boss", "killallenemies", "stage", "the last", "top"
    };

    static void BuildStart() {
        EnsureManagers();
        Kit.Add<GoTo>("GoTo").targetScene = GlobalConstants.SCENE_LOBBY;
    }

    /// <summary>The managers that the start scene makes once; a scene entered directly makes them itself.</summary>
    static void EnsureManagers() {
        // An existing PrefManager means the set is already made, so entering the start scene
        // again, or another scene afterwards, adds no second set.
        if (PrefManager.instance != null) return;
        GameObject managers = Kit.Obj("@Managers");
        // DoNotDestroy keeps the managers alive across scene loads.
        managers.AddComponent<DoNotDestroy>();

        PrefManager prefs = Kit.Add<PrefManager>("PrefManager", managers);
        // The 18 int prefs plus the 32 sword prefs give 50 entries, each starting at 1 if it is in
        // PrefsStartingAtOne, so currStage gets 1 and didRate gets 0. coin and bestScore follow as
        // long prefs, 52 entries in all.
        prefs.prefs = IntPrefs.Concat(Enumerable.Range(0, NumOfSwords).Select(i => ItemInfo.prefixPrefItem + i))
            .Select(n => new Prefs { name = n, initValue = PrefsStartingAtOne.Contains(n) ? 1 : 0 })
            .Concat(new[] { new Prefs { name = "coin", isLongType = true }, new Prefs { name = "bestScore", isLongType = true } })
            .ToArray();
        prefs.prefsFloat = new[] { new PrefsFloat { name = "topInfiniteScore" } };
        prefs.numOfCharacter = 1;

        SoundManager sound = Kit.Add<SoundManager>("SoundManager", managers);
        sound.bgmAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.effectAudioSource = Kit.Add<AudioSource>("Effect", sound.gameObject);
        // One effect per name, each with an empty clip named after it, at full volume.
        sound.effects = Effects.Select(n => new EffectAudio { name = n, clip = new AudioClip { name = n }, volume = 1f }).ToArray();

        LanguageManager language = Kit.Add<LanguageManager>("LanguageManager", managers);
        // English is both the default and the only language given a font and translations; each
        // word translates to itself.
        language.defaultLanguage = SystemLanguage.English;
        language.fonts = new[] { new LanguageManager.Fonts { lang = SystemLanguage.English, font = new Font { name = "font" } } };
        language.words = Words.Select(w => new LanguageManager.Word {
            id = w, str = new[] { new LanguageManager.Translated { lang = SystemLanguage.English, str = w } }
        }).ToArray();

        GAManager ga = Kit.Add<GAManager>("GAManager", managers);
        ga.analytics = ga.gameObject.AddComponent<GoogleAnalyticsV3>();
        Kit.Add<C_AD>("C_AD", managers);
        Kit.Add<IapManager>("IapManager", managers);
        Kit.Add<SocialPlatformManager>("SocialPlatformManager", managers);
        // Asks for 60 frames per second.
        Kit.Add<ApplicationConfig>("ApplicationConfig", managers).targetFrame = 60;
    }
}
