// The VerticalScroll scene (the sword inventory), built in code from the game's classes.
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes {
    /// <summary>
    /// The index is the sword number, from 0 Default up to 31 Lu Bu; the array's length drives the
    /// item loop below.
    /// </summary>
    static readonly string[] SwordNames = {
        "Default", "Nice shot", "Blade", "Charles", "Bang", "Aporia", "Flower", "Hammer", "Rose", "Good", "Crosswalk",
        "Delicious", "Flame", "Aqua", "Light", "Dark", "Pink", "Shuriken", "Ghost", "Wind", "Health", "Attack",
        "Izanami", "Sunwukong", "Sain", "Yingyang", "Izanagi", "Hanzo", "Lightning", "Zhang Fei", "Guan Yu", "Lu Bu"
    };
    /// <summary>
    /// Inclusive range: swords 22 Izanami through 26 Izanagi are the five legends.
    /// </summary>
    const int FirstLegend = 22, LastLegend = 26;
    /// <summary>Billing product of a single sword: legends 22..26 -> 13..17, Guan Yu 30 -> 11, Lu Bu 31 -> 12.</summary>
    static int SwordProduct(int sword) { return sword >= 30 ? sword - 19 : sword - 9; }
    /// <summary>
    /// Coin swords are 1 to 21 and 28. Swords 0, 27, 29, 30 and 31 get no coin button, and 0, 27
    /// and 29 get no purchase button at all.
    /// </summary>
    static bool IsCoinSword(int sword) { return (sword >= 1 && sword < FirstLegend) || sword == 28; }

    static void BuildVerticalScroll() {
        EnsureManagers();
        GameObject root = Kit.Obj("UI Root");
        AddToast(root);

        EventSender sender = Kit.Add<EventSender>("UIEventSender", root);
        FiveLegendChecker checker = Kit.Add<FiveLegendChecker>("LegendChecker", root, "LegendChecker");
        // First receiver, so a legend bought any way unlocks Hanzo before the selectors redraw.
        sender.addReceiver(checker.checkAndUnlockHattori);
        AddSwordItemInfo(root);

        // One hidden loading label, shared by the handler, every purchaser and the legend
        // packages.
        GameObject loading = Kit.Label("Loading", root, "Loading...").gameObject;
        loading.SetActive(false);

        GameObject scroll = Kit.Add<UIScrollView>("ScrollView", root).gameObject;
        InventoryEventHandler handler = Kit.Add<InventoryEventHandler>("InventoryEventHandler", root);
        handler.loading = loading;
        handler.scrollView = scroll.GetComponent<UIScrollView>();
        handler.legend = scroll;
        handler.gachaPrice = 1000;
        handler.gacha = Kit.Label("Gacha", root, "Gacha").gameObject;
        handler.gacha.SetActive(false);

        handler.tutorialWindow = Kit.Label("TutorialWindow", root, "Tap a sword to equip it").gameObject;
        // The close button turns the tutorial off through a Deactivate on the window itself.
        Deactivate tutorialCloser = handler.tutorialWindow.AddComponent<Deactivate>();
        Kit.Button("TutorialClose", handler.tutorialWindow, tutorialCloser.deactivate);
        handler.tutorialWindow.SetActive(false);

        handler.shopPopUp = Kit.Add<DialogManager>("ShopPopUp", root);
        Kit.Label("ShopTitle", handler.shopPopUp.gameObject, "Legend swords are here");
        // Delegates run in the order they were added, so the press opens the legend swords and
        // then hides the shop pop-up.
        Kit.Button("ShopGoLegend", handler.shopPopUp.gameObject, handler.goSpecialSword).onClick.Add(new EventDelegate(handler.shopPopUp.hide));
        Kit.Button("ShopClose", handler.shopPopUp.gameObject, handler.shopPopUp.hide);
        handler.shopPopUp.gameObject.SetActive(false);

        Kit.Button("Back", root, handler.backToHome);
        Kit.Button("GachaButton", root, handler.showGacha);
        Kit.Button("GoSpecialSword", root, handler.goSpecialSword);
        // Shows the loading label first, then starts the restore.
        Kit.Button("Restore", root, handler.showLoading).onClick.Add(new EventDelegate(handler.restore));

        UISprite portrait = Kit.Add<UISprite>("Portrait", root);
        portrait.gameObject.AddComponent<TweenAlpha>().to = 1f;
        // Gets the same shared sender as the selectors.
        portrait.gameObject.AddComponent<PlayerSpriteSwitcher>().uiEventSender = sender;

        for (int i = 0; i < SwordNames.Length; i++) AddSwordItem(scroll, i, sender, loading);

        // Five legend icons with indexes 22 to 26, matching the legend items.
        for (int i = FirstLegend; i <= LastLegend; i++) {
            LegendIconEffector icon = Kit.Add<LegendIconEffector>("LegendIcon" + i, scroll);
            icon.index = i;
            icon.icon = icon.gameObject.AddComponent<UISprite>();
            icon.uiEventSender = sender;
        }
        AddLegendPackages(scroll, sender, loading);

        DialogManager chinaDialog = Kit.Add<DialogManager>("ChinaEventDialog", root);
        Kit.Label("ChinaEventText", chinaDialog.gameObject, "Event: Zhang Fei's spear is yours");
        // The rewarder object starts inactive. ChinaEventGet first activates it, then sends the
        // update event so every receiver redraws, then hides the dialog, in that order of
        // delegates.
        Deactivate rewarder = Kit.Add<Deactivate>("ChinaEventRewarder", chinaDialog.gameObject);
        rewarder.gameObject.AddComponent<ChinaEventRewarder>();
        rewarder.gameObject.SetActive(false);
        UIButton get = Kit.Button("ChinaEventGet", chinaDialog.gameObject, rewarder.activate);
        get.onClick.Add(new EventDelegate(sender.sendEvent));
        get.onClick.Add(new EventDelegate(chinaDialog.hide));
        chinaDialog.gameObject.SetActive(false);
        Kit.Add<ChinaEventDialogShower>("ChinaEventDialogShower", root).dialog = chinaDialog;
    }

    /// <summary>The sword table with the coin prices that BuySwordByCoin reads.</summary>
    static void AddSwordItem(GameObject scroll, int i, EventSender sender, GameObject loading) {
        // Each sword gets one item named Sword plus its number. Its sprite, blink, description,
        // lock, equipped balloon and light children are shared by whichever selector is added.
        GameObject item = Kit.Obj("Sword" + i, scroll);
        item.AddComponent<UISprite>();
        // Fades from 0 over half a second. Only coin swords hand it on, to BuySwordByCoin as its
        // blink.
        TweenAlpha blink = item.AddComponent<TweenAlpha>();
        blink.from = 0f;
        blink.duration = 0.5f;
        UILabel description = Kit.Label("Desc" + i, item, SwordNames[i]);
        GameObject lockIcon = Kit.Label("Lock" + i, item, "locked").gameObject;
        GameObject balloon = Kit.Label("Balloon" + i, item, "equipped").gameObject;
        GameObject light = Kit.Add<UISprite>("Light" + i, item).gameObject;

        if (i >= FirstLegend && i <= LastLegend) {
            InAppPurchaserWithEvent iap = AddSwordPurchaser<InAppPurchaserWithEvent>(item, i, sender, loading);
            // Achievement slots 5 to 9 follow the legends in order; for example, sword 24 gets 7.
            iap.indexOfAchievementId = 5 + i - FirstLegend;
            // Runs after AddSwordPurchaser has set index, so sword 22 reads android product 13. It
            // needs the object that EnsureManagers names IapManager.
            iap.iapCode = GameObject.Find("IapManager").GetComponent<IapManager>().android[iap.index].id;
            LegendSwordSelector legend = item.AddComponent<LegendSwordSelector>();
            legend.index = i;
            legend.uiEventSender = sender;
            legend.lockIcon = new[] { lockIcon };
            legend.selectBalloon = balloon;
            legend.selectLight = light;
            legend.description = description;
            legend.buyInappButton = iap.gameObject;
        } else {
            if (IsCoinSword(i)) {
                BuySwordByCoin buy = Kit.Add<BuySwordByCoin>("BuyCoin" + i, item);
                // The price label is 100 coins per index: sword 5 shows 500 and sword 28 shows
                // 2800.
                buy.gameObject.AddComponent<UILabel>().text = (100 * i).ToString();
                buy.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(buy.onBuy));
                buy.swordIndex = i;
                buy.updateSender = sender;
                buy.blinkAnim = blink;
            }
            // Guan Yu and Lu Bu are bought with money but use the plain purchaser, with no
            // achievement index.
            if (i >= 30) AddSwordPurchaser<InAppPurchaser>(item, i, sender, loading);
            // Every non-legend sword uses KarlSelector, including 0, 27 and 29, which have no buy
            // button.
            KarlSelector karl = item.AddComponent<KarlSelector>();
            karl.index = i;
            karl.uiEventSender = sender;
            karl.lockIcon = new[] { lockIcon };
            karl.selectBalloon = balloon;
            karl.selectLight = light;
            karl.description = description;
        }
        // Added last, so it finds the selector added in either branch. select makes an owned sword
        // current and tells every receiver; otherwise it calls onSelectFail.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(item.GetComponent<CharacterSelector>().select));
    }

    /// <summary>
    /// Shared purchase setup. T lets legends get the event-raising purchaser while 30 and 31 get
    /// the plain one.
    /// </summary>
    static T AddSwordPurchaser<T>(GameObject item, int i, EventSender sender, GameObject loading) where T : InAppPurchaser {
        T iap = Kit.Add<T>("BuyIap" + i, item);
        iap.gameObject.AddComponent<UILabel>().text = "buy";
        iap.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(iap.buy));
        // Product index comes from SwordProduct; for example, sword 31 maps to 12.
        iap.index = SwordProduct(i);
        // This is the same key that CharacterSelector.isHave reads for ownership.
        iap.prefName = GlobalConstants.PREF_SWORD + i;
        iap.loading = loading;
        iap.updateUISender = sender;
        return iap;
    }

    /// <summary>Three buttons of two-legend bundles; a purchase rolls new bundles from the swords still unowned.</summary>
    static void AddLegendPackages(GameObject scroll, EventSender sender, GameObject loading) {
        LegendPackageManager manager = Kit.Add<LegendPackageManager>("LegendPackageManager", scroll);
        manager.desLabel = Kit.Label("PackageDes", manager.gameObject, "Two legend swords in one pack").gameObject;
        manager.countDownLabel = Kit.Label("PackageCountDown", manager.gameObject, "today only").gameObject;
        manager.countDownSprite = Kit.Add<UISprite>("PackageCountDownSprite", manager.gameObject).gameObject;
        // Five parallel arrays of three: slot i of each belongs to package button i.
        manager.button = new GameObject[3];
        manager.sword1 = new UISprite[3];
        manager.bg1 = new UISprite[3];
        manager.sword2 = new UISprite[3];
        manager.bg2 = new UISprite[3];
        for (int i = 0; i < 3; i++) {
            InAppPackagePurchaserWithEvent pack = Kit.Add<InAppPackagePurchaserWithEvent>("LegendPackage" + i, manager.gameObject);
            pack.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(pack.buy));
            // Two slots per package, one for each legend in the bundle.
            pack.package = new InAppPackagePurchaser.InAppItem[2];
            pack.loading = loading;
            pack.soldOut = Kit.Label("SoldOut" + i, pack.gameObject, "sold out").gameObject;
            pack.updateUISender = sender;
            pack.onPurchaseSuccess = new UnityEvent();
            // Each successful purchase refreshes the manager, so new bundles are rolled.
            pack.onPurchaseSuccess.AddListener(manager.refresh);
            manager.button[i] = pack.gameObject;
            manager.bg1[i] = Kit.Add<UISprite>("PackBg1_" + i, pack.gameObject);
            manager.sword1[i] = Kit.Add<UISprite>("PackSword1_" + i, pack.gameObject);
            manager.bg2[i] = Kit.Add<UISprite>("PackBg2_" + i, pack.gameObject);
            manager.sword2[i] = Kit.Add<UISprite>("PackSword2_" + i, pack.gameObject);
        }
    }
}
