/*
 * Tests the purchase flows on the inventory scene, both through clicks and by calling purchaser
 * methods directly. Each case starts the scene with no saved values. It then checks, through
 * Count, how many billing lines a click prints, whether the loading and sold-out objects are
 * shown, and which values the reward methods store. Output and Count work together: Output
 * collects the prints of one action, and Count counts one line in them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PurchaseTests {
    static void StartInventory() {
        string prefs = Path.GetTempFileName();
        // Deleting the temp file leaves a path with no file behind it, so the inventory starts
        // with no saved values.
        File.Delete(prefs);
        Player.Start(prefs, "VerticalScroll");
    }

    static int Int(string name) { return PrefManager.instance.getIntValue(name); }

    /// <summary>
    /// Unlike LobbyTests.Find, this uses GameObject.Find, which gives null when nothing is found,
    /// so a missing object fails with a NullReferenceException.
    /// </summary>
    static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>What the game prints while action runs.</summary>
    static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Splits on the whole string, so the number of pieces minus one is the number of
    /// non-overlapping matches. For example, text holding the line twice gives 3 pieces, so the
    /// count is 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void BillingAnswersUnpaidAndTheSpinnerCloses() {
        StartInventory();
        // Two clicks give only one billing request, because the second click is ignored while
        // Loading is shown. sword22 stays 0 because billing answered unpaid.
        string output = Output(() => { Player.Click("BuyIap22"); Player.Click("BuyIap22"); });
        Assert.Equal(1, Count(output, "[billing] buy 13: not paid"));
        Assert.True(GameObject.Find("Loading").activeInHierarchy);
        Assert.Equal(0, Int("sword22"));

        // Once the spinner has closed after 7.1 seconds, a click sends exactly one request again.
        Player.Wait(7.1f);
        Assert.Null(GameObject.Find("Loading"));
        Assert.Equal(1, Count(Output(() => Player.Click("BuyIap22")), "[billing] buy"));
        Assert.Equal(0, Int("sword22"));
    }

    [Fact]
    public void ASwordPurchaseSetsItsSwordAndIsTracked() {
        StartInventory();
        InAppPurchaserWithEvent iap = Find<InAppPurchaserWithEvent>("BuyIap22");
        // Calling onReward twice skips billing and still leaves sword22 at 1, so the reward sets
        // the value rather than adding to it. The buy button and the lock are no longer found
        // afterwards.
        string output = Output(() => { iap.onReward(); iap.onReward(); });
        Assert.Equal(1, Int("sword22"));
        Assert.Contains("[social] achievement 5: 100", output);
        Assert.Contains("[tracker] in-app purchase product13", output);
        Assert.Contains("[analytics] event Stage-InApp / Complete / purchase stage 1 / 1", output);
        Assert.Null(GameObject.Find("BuyIap22"));
        Assert.Null(GameObject.Find("Lock22"));
    }

    [Fact]
    public void APackageSetsItsSwordsAndAnOwnedOneMakesItSoldOut() {
        StartInventory();
        InAppPackagePurchaserWithEvent pack = Find<InAppPackagePurchaserWithEvent>("LegendPackage0");
        // The pref names are read from the package itself, so the test doesn't depend on which
        // swords were rolled into it.
        string first = pack.package[0].prefName, second = pack.package[1].prefName;
        pack.onReward();
        Assert.Equal(1, Int(first));
        Assert.Equal(1, Int(second));

        // The packs were rolled again from the three swords still unowned; owning one sells out its packs.
        InAppPackagePurchaserWithEvent other = Find<InAppPackagePurchaserWithEvent>("LegendPackage1");
        Assert.Equal(0, Int(other.package[0].prefName));
        // The unowned sword is marked as owned, and the UI event is sent so the pack can refresh.
        // After that SoldOut1 exists and a click sends no billing.
        PrefManager.instance.setIntValue(other.package[0].prefName, 1);
        Find<EventSender>("UIEventSender").sendEvent();
        Assert.True(GameObject.Find("SoldOut1") != null);
        Assert.DoesNotContain("[billing]", Output(() => Player.Click("LegendPackage1")));
    }

    [Fact]
    public void ConsumablePacksAddAndTheLevelUpPackStopsNearTheMaxLevel() {
        StartInventory();
        LevelUpInAppPackage pack = null;
        Engine.Build(() => {
            pack = Kit.Add<LevelUpInAppPackage>("LevelUpPack");
            pack.package = new[] {
                new InAppPackageConsumablePurchaser.InAppItem { prefName = "attackLevel", add = 5 },
                new InAppPackageConsumablePurchaser.InAppItem { prefName = "healthLevel", add = 5 }
            };
            pack.loading = Kit.Obj("PackLoading");
            pack.soldOut = Kit.Obj("PackSoldOut");
            pack.updateUISender = Find<EventSender>("UIEventSender");
            pack.onPurchaseSuccess = new UnityEngine.Events.UnityEvent();
        });
        // Each reward adds 5 to both levels: 1 + 5 + 5 = 11. So the levels start at 1, and the
        // pack adds to them rather than setting them.
        pack.onReward();
        pack.onReward();
        Assert.Equal(11, Int("attackLevel"));
        Assert.Equal(11, Int("healthLevel"));
        Assert.False(pack.soldOut.activeSelf);

        // Attack alone at five below its max is enough to sell the pack out after the UI refresh,
        // even with health still at 11. Buying it then sends no billing.
        PrefManager.instance.setIntValue("attackLevel", LevelDesign.getAttackMaxLevel() - 5);
        pack.updateUISender.sendEvent();
        Assert.True(pack.soldOut.activeSelf);
        Assert.DoesNotContain("[billing]", Output(() => pack.buy()));
    }

    [Fact]
    public void NoAdsSendsOneRequestUntilTheBillingAnswers() {
        StartInventory();
        NoAds noAds = Kit.Add<NoAds>("NoAds");
        noAds.indexOfIap = 0;
        noAds.loading = Kit.Obj("NoAdsLoading");
        // The loading object starts inactive, so the assertions can tell that the click switched
        // it on.
        noAds.loading.SetActive(false);
        // Two clicks send one request. onComplete hides the loading and lets the next click send a
        // request again.
        string output = Output(() => { noAds.onNoAdsButtonClick(); noAds.onNoAdsButtonClick(); });
        Assert.Equal(1, Count(output, "[billing] buy 0"));
        Assert.True(noAds.loading.activeSelf);
        noAds.onComplete();
        Assert.False(noAds.loading.activeSelf);
        Assert.Equal(1, Count(Output(() => noAds.onNoAdsButtonClick()), "[billing] buy 0"));
    }
}
