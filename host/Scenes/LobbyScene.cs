// The Lobby scene, built in code from the game's classes.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes {
    /// <summary>
    /// Builds the whole lobby under one root named "Lobby". Components are linked by fields and by
    /// EventDelegate method names given as strings, so renaming any target method means updating
    /// its string here too.
    /// </summary>
    static void BuildLobby() {
        EnsureManagers();
        // These two managers are used only by the four sound switches in the options group.
        SoundManager sound = Object.FindObjectOfType<SoundManager>();
        PrefManager prefs = Object.FindObjectOfType<PrefManager>();

        GameObject root = Kit.Obj("Lobby");
        AddToast(root);
        Kit.Add<GAScreenEvent>("GAScreen", root).eventName = "Lobby";
        Kit.Add<RewardLightning>("RewardLightning", root);
        // The coin label is filled from the saved "coin" preference, read as a long.
        PrefToLabel coin = Kit.Label("Coin", root).gameObject.AddComponent<PrefToLabel>();
        coin.prefName = "coin";
        coin.type = PrefToLabel.DataType.Long;
        // Made before the mode roots so that its Start switches them off before theirs runs.
        ModeSwitcher switcher = OnButton<ModeSwitcher>("ModeButton", root, "switchMode");

        // Fades and the loading shown while the next scene loads.
        SceneAnimationManager anim = Kit.Add<SceneAnimationManager>("SceneAnimationManager", root);
        // Fade in runs alpha 1 to 0 and fade out runs 0 to 1. When each tween finishes, it calls
        // its own callback on the animation manager.
        anim.fadeIn = Fade("FadeIn", root, 1f, 0f, anim, "onFadeInEnd");
        anim.fadeOut = Fade("FadeOut", root, 0f, 1f, anim, "onFadeOutEnd");
        // The tab fade also runs 1 to 0. Its callback name "onfadeInTabEnd" is kept exactly as
        // written, lowercase f included.
        anim.fadeTab = Fade("FadeTab", root, 1f, 0f, anim, "onfadeInTabEnd");
        anim.loading = Kit.Label("Loading", root, "Loading...").gameObject;
        anim.loading.SetActive(false);

        lobbyEventHandler lobby = Kit.Add<lobbyEventHandler>("LobbyEventHandler", root);
        lobby.sceneAnim = anim;
        // The clips carry only names: index 0 is named for stage mode and index 1 for endless
        // mode.
        lobby.bgms = new[] { new AudioClip { name = "lobbyStage" }, new AudioClip { name = "lobbyInfinite" } };
        lobby.rateDialog = Kit.Add<DialogManager>("RateDialog", root);
        GameObject rate = lobby.rateDialog.gameObject;
        rate.SetActive(false);
        Kit.Label("RateText", rate, "Do you enjoy the game? Please rate it!");
        Btn("RateClose", rate, lobby.rateDialog, "hide");
        TweenReseter ratePop = rate.AddComponent<TweenReseter>();
        // The rate dialog pops in by scaling from zero to full size over the Tween helper's
        // default 0.3 seconds.
        ratePop.tweens = new UITweener[] { Tween<TweenScale>(rate, t => { t.from = Vector3.zero; t.to = Vector3.one; }) };

        // Stage and endless mode: the switch stores the mode, the handler swaps the roots, the lobby swaps the bgm.
        GameObject stage = Kit.Obj("StageRoot", root);
        Kit.Label("ModeName", stage, "STAGE");
        // The stage label is filled from the "currStage" preference, using the PrefToLabel default
        // type.
        Kit.Label("Stage", stage).gameObject.AddComponent<PrefToLabel>().prefName = "currStage";
        Kit.Add<GAScreenEventByPref>("GAScreenStage", stage).eventName = "Lobby-Stage";
        Btn("StagePlay", stage, lobby, "goInGameScene");
        LeaderBoard("StageRank", stage, "stage");

        GameObject infinite = Kit.Obj("InfiniteRoot", root);
        Kit.Label("ModeName", infinite, "ENDLESS");
        ScoreSyncronizer score = Kit.Add<ScoreSyncronizer>("ScoreSyncronizer", infinite);
        score.bestScore = Kit.Label("BestScore", infinite);
        StateNotifier notifier = infinite.AddComponent<StateNotifier>();
        // The best score is synced on two paths: whenever the endless root is enabled, and on the
        // BROUGHT_UP life-cycle event.
        notifier.subscriber = new[] { new StateNotifier.NotiInfo { notiEvent = StateChangeEvent.OnEnable, onEventOccur = Listen(score.syncBestScore) } };
        LifeCycleEventTrigger resume = infinite.AddComponent<LifeCycleEventTrigger>();
        resume.eventType = LifeCycleEvent.BROUGHT_UP;
        resume.callBacks = new[] { new EventDelegate(score, "syncBestScore") };
        GAEvent modeEvent = infinite.AddComponent<GAEvent>();
        modeEvent.category = "Lobby"; modeEvent.action = "Mode"; modeEvent.label = "Endless"; modeEvent.value = 1;
        // This analytics event is set to send on enable and not on start.
        modeEvent.sendOnEnable = true; modeEvent.sendOnStart = false;
        Btn("BossPlay", infinite, lobby, "goBossModeScene");
        LeaderBoard("BossRank", infinite, "boss raid");
        // The endless root starts off, so the stage root is what shows first.
        infinite.SetActive(false);

        ModeHandler modeHandler = Kit.Add<ModeHandler>("ModeHandler", root);
        modeHandler.stageRoot = stage;
        modeHandler.infiniteRoot = infinite;
        modeHandler.sceneAnim = anim;
        // A single mode change calls both listeners in this order: the mode handler swaps the
        // roots first, then the lobby handler runs.
        switcher.onChangeMode = Listen(modeHandler.onModeChange, lobby.onChangeMode);

        Btn("Inventory", root, lobby, "goCharacterChange");
        Btn("Magic", root, lobby, "goMagicChange");

        // Upgrades: both upgraders, their labels, the level-up pack and the achievement check share one sender.
        GameObject upgrade = Kit.Obj("Upgrade", root);
        EventSender upgradeEvent = upgrade.AddComponent<EventSender>();
        LevelUpChecker checker = upgrade.AddComponent<LevelUpChecker>();
        // UPPER with a target of 9 is checked against both the health and drag-range levels. The
        // result goes out through the shared upgrade sender.
        checker.type = PrefsChecker.Type.UPPER;
        checker.element = new[] {
            new PrefsChecker.Element { prefName = "healthLevel", targetValue = 9 },
            new PrefsChecker.Element { prefName = "dragRangeLevel", targetValue = 9 }
        };
        checker.uiEventSender = upgradeEvent;

        HealthUIUpdater healthUI = upgrade.AddComponent<HealthUIUpdater>();
        healthUI.uiEventSender = upgradeEvent;
        healthUI.valueLabel = Kit.Label("HealthValue", upgrade);
        healthUI.nextPriceLabel = Kit.Label("HealthPrice", upgrade);
        // Tapping this runs onUpgrade on the upgrader itself. It shares the sender and checker
        // with the drag-range upgrader, so one upgrade refreshes every listener on that sender.
        HealthUpgrader health = OnButton<HealthUpgrader>("HealthUpgrade", upgrade, "onUpgrade");
        health.prefName = "healthLevel";
        health.uiEventSender = upgradeEvent;
        health.checker = checker;
        // The level-up flash fades from alpha 1 to 0 over 0.3 seconds and stays disabled until
        // something plays it.
        health.anim = Tween<TweenAlpha>(Kit.Add<UISprite>("HealthLevelUp", upgrade).gameObject, t => { t.from = 1f; t.to = 0f; });

        dragRangeUIUpdater dragUI = upgrade.AddComponent<dragRangeUIUpdater>();
        dragUI.uiEventSender = upgradeEvent;
        dragUI.valueLabel = Kit.Label("DragRangeValue", upgrade);
        dragUI.nextPriceLabel = Kit.Label("DragRangePrice", upgrade);
        DragRangeUpgrader drag = OnButton<DragRangeUpgrader>("DragRangeUpgrade", upgrade, "onUpgrade");
        drag.prefName = "dragRangeLevel";
        drag.uiEventSender = upgradeEvent;
        drag.checker = checker;
        drag.anim = Tween<TweenAlpha>(Kit.Add<UISprite>("DragRangeLevelUp", upgrade).gameObject, t => { t.from = 1f; t.to = 0f; });

        // Purchases: the spinner, the level-up pack, double coin and no ads.
        GameObject loading = Kit.Label("PurchaseLoading", root, "Loading...").gameObject;
        Deactivate spinnerTimer = loading.AddComponent<Deactivate>();
        spinnerTimer.isDeactivateAfterSec = true;
        // The one spinner is shared by the level-up pack, double coin and no ads. It turns itself
        // off after 7 seconds.
        spinnerTimer.sec = 7f;
        loading.SetActive(false);

        // IAP indices here are 0 for no ads, 1 for the level-up pack and 2 for double coin. The
        // pack sits under the upgrade group and adds 5 attack levels and 5 health levels.
        LevelUpInAppPackage levelUp = OnButton<LevelUpInAppPackage>("LevelUpPackage", upgrade, "buy");
        levelUp.index = 1;
        levelUp.iapCode = "levelUpPackage";
        levelUp.package = new[] {
            new InAppPackageConsumablePurchaser.InAppItem { prefName = "attackLevel", add = 5 },
            new InAppPackageConsumablePurchaser.InAppItem { prefName = "healthLevel", add = 5 }
        };
        levelUp.loading = loading;
        levelUp.updateUISender = upgradeEvent;
        // An empty event is assigned so that the field is set even though it has no listeners.
        levelUp.onPurchaseSuccess = new UnityEvent();
        levelUp.soldOut = Kit.Label("LevelUpSoldOut", levelUp.gameObject, "Sold Out").gameObject;

        InAppPurchaserWithEvent doubleCoin = OnButton<InAppPurchaserWithEvent>("DoubleCoin", root, "buy");
        doubleCoin.index = 2;
        doubleCoin.iapCode = "doubleCoin";
        doubleCoin.prefName = "doubleCoin";
        doubleCoin.loading = loading;
        doubleCoin.updateUISender = upgradeEvent;

        GameObject bottom = Kit.Obj("BottomBar", root);
        NoAds noAds = OnButton<NoAds>("NoAds", bottom, "onNoAdsButtonClick");
        noAds.indexOfIap = 0;
        noAds.loading = loading;
        NoAdsUI noAdsUI = Kit.Add<NoAdsUI>("NoAdsUI", root);
        noAdsUI.afterBuyDeltaY = -80f;
        // The bottom bar is the only target, shifted by the after-buy delta of -80.
        noAdsUI.target = new[] { bottom.transform };

        // Links and services.
        OnButton<Seltenex.Facebook>("Facebook", bottom, "onGoFacebookClick");
        OnButton<MoreGames>("MoreGames", bottom, "onMoreGamesClick");
        Btn("YouTube", bottom, lobby, "goYoutube");
        // Rank and Achievement are children of this object, so they are tied to its Android
        // platform setting.
        ActiveOn googlePlay = Kit.Add<ActiveOn>("GooglePlay", bottom);
        googlePlay.target = RuntimePlatform.Android;
        Btn("Rank", googlePlay.gameObject, lobby, "showRank");
        Btn("Achievement", googlePlay.gameObject, lobby, "showAchievement");

        // Options: the group slides in and out; sound switches run the mute call and store the value.
        OptionShower option = OnButton<OptionShower>("OptionButton", root, "toggle");
        PlaySound optionSound = option.gameObject.AddComponent<PlaySound>();
        optionSound.effectName = "Slot";
        // The slot sound does not play on enable. It plays only through onPlay, which the option
        // group calls when it plays forward.
        optionSound.playOnEnable = false;
        optionSound.onPlayEvent = new UnityEvent();
        option.optionGroup = Kit.Obj("OptionGroup", root);
        option.optionGroupAnim = option.optionGroup.AddComponent<OptionTweenReseter>();
        option.optionGroupAnim.playForwardOnEnable = false;
        option.optionGroupAnim.onPlayForward = new EventDelegate(optionSound, "onPlay");
        // The option group scales from zero to full size. Playing forward on enable is switched
        // off, so the toggle decides when it runs.
        option.optionGroupAnim.tweens = new UITweener[] { Tween<TweenScale>(option.optionGroup, t => { t.from = Vector3.zero; t.to = Vector3.one; }) };
        option.optionGroup.SetActive(false);
        Btn("OptionClose", option.optionGroup, option, "hide");
        Btn("OptionFacebook", option.optionGroup, lobby, "goFacebook");
        // The On switches save 1 and the Off switches save 0, under "bgmOn" or "effectOn". For
        // example, BgmOff calls muteBgm and then stores bgmOn = 0.
        SoundSwitch("BgmOn", option.optionGroup, sound, "unmuteBgm", prefs, "bgmOn", 1);
        SoundSwitch("BgmOff", option.optionGroup, sound, "muteBgm", prefs, "bgmOn", 0);
        SoundSwitch("EffectOn", option.optionGroup, sound, "unmuteEffect", prefs, "effectOn", 1);
        SoundSwitch("EffectOff", option.optionGroup, sound, "muteEffect", prefs, "effectOn", 0);
        GameObject cri = Kit.Obj("CriPanel", option.optionGroup);
        Cri criCalls = cri.AddComponent<Cri>();
        Btn("CriReset", cri, criCalls, "onCri");
        Btn("CriDoubleOn", cri, criCalls, "onCridouvleOn");
        Btn("CriDoubleOff", cri, criCalls, "onCridouvleOff");
        // The close button's Quiter targets the Cri panel itself.
        OnButton<Quiter>("CriClose", cri, "quit").target = cri;

        // Small lobby parts.
        HiddenItemManager hidden = OnButton<HiddenItemManager>("HiddenItem", root, "clickHiddenObject");
        RandomPosition hiddenPlace = hidden.gameObject.AddComponent<RandomPosition>();
        // The hidden item is placed within x -300 to 300 and y -500 to 500.
        hiddenPlace.minX = -300f; hiddenPlace.maxX = 300f; hiddenPlace.minY = -500f; hiddenPlace.maxY = 500f;

        GameObject character = Kit.Add<UISprite>("LobbyCharacter", root).gameObject;
        character.AddComponent<UISpriteAnimation>();
        UIAnimationSleeper sleeper = character.AddComponent<UIAnimationSleeper>();
        // The character animation uses a play value of 2 and a sleep value of 3.
        sleeper.play = 2f;
        sleeper.sleep = 3f;

        SpriteRenderer background = Kit.Add<SpriteRenderer>("Background", root);
        RandomSprite backgroundSprite = background.gameObject.AddComponent<RandomSprite>();
        // Three lobby backgrounds are given to RandomSprite, with an interval of 5.
        backgroundSprite.sprites = new[] { Kit.Sprite("lobby0"), Kit.Sprite("lobby1"), Kit.Sprite("lobby2") };
        backgroundSprite.interval = 5f;

        CherryBlossomMaker blossom = Kit.Add<CherryBlossomMaker>("CherryBlossomMaker", root);
        // Petals start in x -6 to 6, y 10 to 11 and end in x -8 to 8, y -11 to -10. They are
        // scaled 0.5 to 1 and take 6 seconds.
        blossom.minFromXPosition = -6f; blossom.maxFromXPosition = 6f; blossom.minFromYPosition = 10f; blossom.maxFromYPosition = 11f;
        blossom.minToXPosition = -8f; blossom.maxToXPosition = 8f; blossom.minToYPosition = -11f; blossom.maxToYPosition = -10f;
        blossom.minScaleX = blossom.minScaleY = 0.5f; blossom.maxScaleX = blossom.maxScaleY = 1f;
        blossom.duration = 6f;
        blossom.numOfInitMake = 4;
        // Two pools are built, with kinds 0 and 1, each holding 4 petals. The kind picks the
        // sprite, so pool 0 uses "petal0" and pool 1 uses "petal1".
        blossom.CherryBlossomPool = Enumerable.Range(0, 2).Select(i => Kit.Pool("PetalPool" + i, blossom.gameObject, 4, () => Petal(blossom, i))).ToArray();

        // A petal: tweened by the maker; at the end it switches off and the maker lets the next one fall.
        GameObject Petal(CherryBlossomMaker maker, int kind) {
            GameObject petal = Kit.Add<SpriteRenderer>("Petal", null).gameObject;
            petal.GetComponent<SpriteRenderer>().sprite = Kit.Sprite("petal" + kind);
            SelfDeactivater off = petal.AddComponent<SelfDeactivater>();
            off.deactivateOnEnable = false;
            // The petal's tween works in world space. No start or end position is set here.
            TweenPosition move = Tween<TweenPosition>(petal, t => t.worldSpace = true);
            // The order matters: the petal switches itself off first, and then the maker is asked
            // to make the next one.
            move.onFinished.Add(new EventDelegate(off, "deactivate"));
            move.onFinished.Add(new EventDelegate(maker, "make"));
            return petal;
        }

        UITweener Fade(string name, GameObject parent, float from, float to, MonoBehaviour target, string onEnd) {
            // Every fade lasts 0.5 seconds. This overrides the Tween default because set runs
            // after the default is written.
            TweenAlpha fade = Tween<TweenAlpha>(Kit.Add<UISprite>(name, parent).gameObject, t => { t.from = from; t.to = to; t.duration = 0.5f; });
            fade.onFinished.Add(new EventDelegate(target, onEnd));
            // Fade objects start off, so no fade shows until one is used.
            fade.gameObject.SetActive(false);
            return fade;
        }

        // A tween that waits to be played (disabled, as a tween that does not play on start).
        T Tween<T>(GameObject go, System.Action<T> set) where T : UITweener {
            T tween = go.AddComponent<T>();
            // The default is written before set(tween), so a caller's set can replace it.
            tween.duration = 0.3f;
            set(tween);
            // The tween is left disabled so it waits until something plays it.
            tween.enabled = false;
            return tween;
        }

        UIButton Btn(string name, GameObject parent, MonoBehaviour target, string method) {
            UIButton button = Kit.Add<UIButton>(name, parent);
            button.onClick.Add(new EventDelegate(target, method));
            return button;
        }

        // A button whose own component T runs method on a tap.
        T OnButton<T>(string name, GameObject parent, string method) where T : MonoBehaviour {
            T component = Kit.Add<T>(name, parent);
            // The UIButton goes on the same object as the component, so a tap calls the method on
            // that component.
            component.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(component, method));
            return component;
        }

        void LeaderBoard(string name, GameObject parent, string board) {
            LeaderBoarder leaderBoarder = OnButton<LeaderBoarder>(name, parent, "showLeaderBoard");
            // The board is opened directly by its name, "stage" or "boss raid".
            leaderBoarder.isDirectAccess = true;
            leaderBoarder.directLeaderBoardName = board;
        }

        UnityEvent Listen(params UnityAction[] calls) {
            UnityEvent e = new UnityEvent();
            // Listeners run in the order they are passed.
            foreach (UnityAction call in calls) e.AddListener(call);
            return e;
        }

        // A sound switch: one tap runs the SoundManager call and saves the on/off value.
        void SoundSwitch(string name, GameObject parent, SoundManager sound, string call, PrefManager prefs, string prefName, int value) {
            FunctionExecuter executer = OnButton<FunctionExecuter>(name, parent, "execute");
            // setIntValue takes its two parameters in order: the preference name first, then the
            // int value.
            EventDelegate save = new EventDelegate(prefs, "setIntValue");
            save.parameters[0].value = prefName;
            save.parameters[1].value = value;
            // The SoundManager call runs first and the saved value is written second, both from
            // one tap.
            executer.functions = new[] { new EventDelegate(sound, call), save };
        }
    }
}
