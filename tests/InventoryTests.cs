/*
 * Checks the VerticalScroll inventory scene: buying and selecting swords, unlocks, legend
 * packages, the tutorial, the shop, gacha and a one-time event. Each test starts on a prefs path
 * with no file, changes values through PrefManager, presses buttons with Player.Click, and checks
 * prefs, toasts from Player.Screen and which objects are active. Tests that need a second launch
 * write PlayerPrefs to the same path with SaveTo and start the scene on it again.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class InventoryTests {
    static string NewPrefs() {
        string prefs = Path.GetTempFileName();
        // GetTempFileName creates an empty file; deleting it leaves a path with nothing saved
        // behind it, which a later SaveTo can still create.
        File.Delete(prefs);
        return prefs;
    }

    static int Int(string name) { return PrefManager.instance.getIntValue(name); }

    static bool Active(string name) { return Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy); }

    [Fact]
    public void BuyingASwordTakesItsPriceOnlyWhenTheCoinsCoverIt() {
        Player.Start(NewPrefs(), "VerticalScroll");
        // With 350 coins sword5 can't be bought: nothing is owned, the coins are unchanged and a
        // toast shows. sword3 then costs 300, leaving 50, and hides its buy button and lock.
        PrefManager.instance.setLongValue("coin", 350);
        Player.Click("BuyCoin5");
        Assert.Equal(0, Int("sword5"));
        Assert.Equal(350, PrefManager.instance.getLongValue("coin"));
        Assert.Contains("Toast: Not enough coin", Player.Screen());

        Player.Click("BuyCoin3");
        Assert.Equal(1, Int("sword3"));
        Assert.Equal(50, PrefManager.instance.getLongValue("coin"));
        Assert.False(Active("BuyCoin3"));
        Assert.False(Active("Lock3"));
    }

    [Fact]
    public void SelectingAnOwnedSwordMakesItCurrentAndThePortraitFollows() {
        Player.Start(NewPrefs(), "VerticalScroll");
        UISprite portrait = GameObject.Find("Portrait").GetComponent<UISprite>();
        // This is the default portrait. Once sword30 is owned, clicking it makes 30 current, swaps
        // the portrait and moves the balloon from 0 to 30.
        Assert.Equal("img_karl2_inventory_img_samurai", portrait.spriteName);
        PrefManager.instance.setIntValue("sword30", 1);

        Player.Click("Sword30");
        Assert.Equal(30, Int("currentSword"));
        Assert.Equal("img_karl2_inventory_img_guan_yu", portrait.spriteName);
        Assert.True(Active("Balloon30"));
        Assert.False(Active("Balloon0"));

        // sword31 isn't owned, so the current sword stays 30 and a toast says so.
        Player.Click("Sword31");
        Assert.Equal(30, Int("currentSword"));
        Assert.Contains("Toast: Don't have", Player.Screen());
    }

    [Fact]
    public void TheFiveLegendsUnlockHanzo() {
        Player.Start(NewPrefs(), "VerticalScroll");
        FiveLegendChecker checker = GameObject.FindGameObjectWithTag("LegendChecker").GetComponent<FiveLegendChecker>();
        // Four of the five legends, swords 22 to 25, leave sword27 locked; adding 26 unlocks it.
        for (int i = 22; i <= 25; i++) PrefManager.instance.setIntValue("sword" + i, 1);
        checker.checkAndUnlockHattori();
        Assert.Equal(0, Int("sword27"));

        PrefManager.instance.setIntValue("sword26", 1);
        checker.checkAndUnlockHattori();
        Assert.Equal(1, Int("sword27"));
    }

    [Fact]
    public void LegendPackagesPairOnlyUnownedSwordsAndKeepTheirPicks() {
        string prefs = NewPrefs();
        Player.Start(prefs, "VerticalScroll");
        // Owning 22 and 23 leaves unowned legend swords to pair. After refresh, three packs show,
        // each with its own index and two different swords, none of them owned.
        PrefManager.instance.setIntValue("sword22", 1);
        PrefManager.instance.setIntValue("sword23", 1);
        GameObject.Find("LegendPackageManager").GetComponent<LegendPackageManager>().refresh();

        var packs = Engine.AllObjects().Where(g => g.name.StartsWith("LegendPackage") && g.activeInHierarchy)
            .Select(g => g.GetComponent<InAppPackagePurchaserWithEvent>()).Where(p => p != null).ToList();
        Assert.Equal(3, packs.Count);
        Assert.Equal(3, packs.Select(p => p.index).Distinct().Count());
        foreach (var pack in packs) {
            Assert.NotEqual(pack.package[0].prefName, pack.package[1].prefName);
            Assert.All(pack.package, item => Assert.Equal(0, Int(item.prefName)));
        }
        // The picks are saved, and the second start must show the same indexes in the same order.
        string picks = string.Join(",", packs.Select(p => p.index));
        PlayerPrefs.SaveTo(prefs);

        Player.Start(prefs, "VerticalScroll");
        var again = Engine.AllObjects().Where(g => g.name.StartsWith("LegendPackage") && g.activeInHierarchy)
            .Select(g => g.GetComponent<InAppPackagePurchaserWithEvent>()).Where(p => p != null);
        Assert.Equal(picks, string.Join(",", again.Select(p => p.index)));

        // With 24 and 25 owned too, a refresh hides the first package and its description.
        PrefManager.instance.setIntValue("sword24", 1);
        PrefManager.instance.setIntValue("sword25", 1);
        GameObject.Find("LegendPackageManager").GetComponent<LegendPackageManager>().refresh();
        Assert.False(Active("LegendPackage0"));
        Assert.False(Active("PackageDes"));
    }

    [Fact]
    public void TutorialShowsOnceAndTheShopOpensAfterAGame() {
        string prefs = NewPrefs();
        Player.Start(prefs, "VerticalScroll");
        Player.Wait(0.1f);
        Assert.True(Active("TutorialWindow"));
        Player.Click("TutorialClose");
        Assert.False(Active("TutorialWindow"));
        // Setting isFromInGameScene and saving makes the next start skip the tutorial, show the
        // shop pop-up and reset the flag to 0.
        PrefManager.instance.setIntValue("isFromInGameScene", 1);
        PlayerPrefs.SaveTo(prefs);

        Player.Start(prefs, "VerticalScroll");
        Player.Wait(0.1f);
        Assert.False(Active("TutorialWindow"));
        Assert.True(Active("ShopPopUp"));
        Assert.Equal(0, Int("isFromInGameScene"));
        // After 3 s the shop is closed and the scroll view's local y has reached 10050.
        Player.Click("ShopGoLegend");
        Player.Wait(3);
        Assert.False(Active("ShopPopUp"));
        Assert.Equal(10050f, GameObject.Find("ScrollView").transform.localPosition.y, 0);
    }

    [Fact]
    public void GachaOpensOnlyWithEnoughCoins() {
        Player.Start(NewPrefs(), "VerticalScroll");
        // With no coins the gacha stays closed; with 1000 it opens.
        Player.Click("GachaButton");
        Assert.False(Active("Gacha"));
        PrefManager.instance.setLongValue("coin", 1000);
        Player.Click("GachaButton");
        Assert.True(Active("Gacha"));
    }

    [Fact]
    public void TheChinaEventGivesZhangFeiOnce() {
        string prefs = NewPrefs();
        Player.Start(prefs, "VerticalScroll");
        // The event dialog shows on a first start. Taking the gift gives sword29 and unlocks it,
        // and after a save the next start no longer shows the dialog.
        Assert.True(Active("ChinaEventDialog"));
        Player.Click("ChinaEventGet");
        Assert.Equal(1, Int("sword29"));
        Assert.False(Active("Lock29"));
        PlayerPrefs.SaveTo(prefs);

        Player.Start(prefs, "VerticalScroll");
        Assert.False(Active("ChinaEventDialog"));
    }
}
