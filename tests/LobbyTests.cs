/*
 * Drives the lobby scene end to end and checks what the player would see, hear and have saved.
 * Each case calls Open first, which starts the lobby from a fresh prefs file and keeps the text
 * printed at startup in output. The test then clicks named objects through Player, advances time
 * with Player.Wait, and checks stored values through PrefManager, object visibility, label text
 * and console lines. Every helper reads the scene that the latest Open or Start created, so they
 * only make sense after one of those calls. The "engine" collection makes xUnit run these tests
 * one after another with the other classes in that collection, never alongside them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class LobbyTests {
    /// <summary>
    /// Holds the console text printed while the latest Open started the lobby and ran its first
    /// second. Each Open overwrites it, so anything printed by a later click has to be caught with
    /// Run.
    /// </summary>
    string output;

    // Opens the lobby with saved values given as "type name value" (i, s for long, f) and lets a second pass.
    void Open(params string[] values) {
        // Each call makes a new temp file, so no saved value carries over from an earlier test or
        // an earlier Open. GetTempFileName creates the file empty, so Open() with no arguments
        // starts from defaults.
        string prefs = Path.GetTempFileName();
        // Replaces each space with a tab, so "i mode 1" becomes the tab-separated line the prefs
        // file holds (ResultTests writes the same form directly). A value that contains spaces
        // would get extra tabs as well.
        File.WriteAllLines(prefs, values.Select(v => v.Replace(' ', '\t')));
        // The start and the one-second wait both run inside Run, so the prints made while the
        // lobby starts up, such as the promo and analytics lines, end up in output.
        output = Run(() => { Player.Start(prefs, "lobby"); Player.Wait(1); });
        // The file is removed once the lobby has run; after that the tests read saved values
        // through PrefManager, not from the file.
        File.Delete(prefs);
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while act runs and returns everything act printed. The
    /// finally block puts back the previous writer even when act throws, so a failing click doesn't
    /// leave the console redirected for later tests. Calls can nest because each one restores the
    /// writer it replaced.
    /// </summary>
    static string Run(Action act) {
        StringWriter w = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(w);
        try { act(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    static int Int(string name) { return PrefManager.instance.getIntValue(name); }
    static long Coin() { return PrefManager.instance.getLongValue("coin"); }
    /// <summary>
    /// Uses First, so it throws when no object has that name. It doesn't check whether the object
    /// is active, so it also reaches hidden objects such as OptionGroup or Toast, unlike Shown.
    /// </summary>
    static GameObject Find(string name) { return Engine.AllObjects().First(g => g.name == name); }
    static bool Shown(string name) { return Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy); }
    /// <summary>
    /// Looks the object up with Find, which ignores whether it is active, so it can read a label
    /// even while that label is hidden.
    /// </summary>
    static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }

    [Fact]
    public void ModeSwitchStoresTheModeSwapsRootsAndBgmAndIsReadBack() {
        // A fresh start is in stage mode, with the stage root shown and the stage BGM playing. One
        // click stores mode 1 and swaps both the roots and the BGM.
        Open();
        Assert.True(Shown("StageRoot"));
        Assert.False(Shown("InfiniteRoot"));
        Assert.Equal("lobbyStage", SoundManager.instance.bgmAudioSource.clip.name);
        Player.Click("ModeButton");
        Assert.Equal(1, Int("mode"));
        Assert.True(Shown("InfiniteRoot"));
        Assert.False(Shown("StageRoot"));
        Assert.Equal("lobbyInfinite", SoundManager.instance.bgmAudioSource.clip.name);

        // Opening again with mode 1 already saved shows that the stored value is read back at
        // start into ModeSwitcher.gameMode and the matching root.
        Open("i mode 1");
        Assert.Equal(GameMode.INFINITE, ModeSwitcher.gameMode);
        Assert.True(Shown("InfiniteRoot"));
    }

    [Theory]
    [InlineData("StagePlay", "InGame")]
    [InlineData("Inventory", "VerticalScroll")]
    public void SceneButtonsLoadTheirScene(string button, string scene) {
        Open();
        Player.Click(button);
        // Two seconds leave room for the fade and the scene load to finish before the scene name
        // is checked.
        Player.Wait(2);
        Assert.Equal(scene, Engine.sceneName);
    }

    [Fact]
    public void SecondPressDuringTheFadeDoesNothing() {
        // Mode 1 is saved so that BossPlay can be clicked. Once its FadeOut is showing, the mode
        // click and the StagePlay click change nothing, and the scene that loads is still
        // bossMode.
        Open("i mode 1");
        Player.Click("BossPlay");
        Assert.True(Shown("FadeOut"));
        Player.Click("ModeButton");
        Player.Click("StagePlay");
        Player.Wait(2);
        Assert.Equal("bossMode", Engine.sceneName);
    }

    [Theory]
    [InlineData(3, false, 3)]
    [InlineData(4, true, 1)]
    public void RatePromptOnlyAtFour(int didRate, bool shown, int after) {
        // With didRate 3 the dialog stays hidden and the value is unchanged. With 4 the dialog
        // shows and the stored value becomes 1. Only these two values are checked.
        Open("i didRate " + didRate);
        Assert.Equal(shown, Shown("RateDialog"));
        Assert.Equal(after, Int("didRate"));
    }

    [Theory]
    [InlineData(0, true, 0f)]
    [InlineData(1, false, -80f)]
    public void CrossPromotionAndNoAdsShiftFollowNoAds(int noAds, bool promo, float barY) {
        // With noAds 0 the cross-promotion line is printed and BottomBar stays at y 0. With noAds
        // 1 there is no promo line and the bar sits at y -80.
        Open("i noAds " + noAds);
        Assert.Equal(promo, output.Contains("[promo] cross promotion shown"));
        Assert.Equal(barY, Find("BottomBar").transform.localPosition.y);
    }

    [Fact]
    public void UpgradeTakesThePriceAndRefreshesTheLabels() {
        // Worked trace: 100 coins pay the health price of 10, leaving 90, with level 2, value 110
        // and next price 60. Then the first drag-range upgrade takes 30 (90 to 60), and its next
        // price is 130. The "Level up!" toast is gone within two seconds.
        Open("s coin 100");
        Assert.Equal("100", Label("Coin"));
        Assert.Equal("10", Label("HealthPrice"));
        Player.Click("HealthUpgrade");
        Assert.Equal(2, Int("healthLevel"));
        Assert.Equal(90, Coin());
        Assert.Equal("110", Label("HealthValue"));
        Assert.Equal("60", Label("HealthPrice"));
        Assert.Equal("Level up!", Label("Toast"));
        Player.Click("DragRangeUpgrade");
        Assert.Equal(60, Coin());
        Assert.Equal("130", Label("DragRangePrice"));
        Player.Wait(2);
        Assert.False(Shown("Toast"));
    }

    [Fact]
    public void UpgradeWithTooFewCoinsIsRefused() {
        // 29 coins is one short of the 30 that the first drag-range upgrade cost in the previous
        // test. The range starts at level 1, as the assertion below checks. The health upgrade
        // from level 3 is refused too, so the coins and both levels stay as they were.
        Open("s coin 29", "i healthLevel 3");
        Player.Click("DragRangeUpgrade");
        Assert.Equal("Not Enough", Label("Toast"));
        Player.Click("HealthUpgrade");
        Assert.Equal(29, Coin());
        Assert.Equal(1, Int("dragRangeLevel"));
        Assert.Equal(3, Int("healthLevel"));
    }

    [Fact]
    public void UpgradeAtMaxLevelIsRefused() {
        // Health level 120 and drag-range level 50 both show "MAX" as their price. A click only
        // shows the "Max Level" toast, and the coins and the level stay the same.
        Open("s coin 99999999", "i healthLevel 120", "i dragRangeLevel 50");
        Assert.Equal("MAX", Label("HealthPrice"));
        Assert.Equal("MAX", Label("DragRangePrice"));
        Player.Click("HealthUpgrade");
        Assert.Equal("Max Level", Label("Toast"));
        Assert.Equal(120, Int("healthLevel"));
        Assert.Equal(99999999, Coin());
    }

    [Fact]
    public void LevelUpAchievementOnceBothLevelsPassNine() {
        // Health is already at 10 and the range at 8. The first click lifts the range to 9 and
        // prints no achievement 11. The second click lifts it to 10 and prints achievement 11 with
        // 100. Each click is captured on its own with Run.
        Open("s coin 100000", "i healthLevel 10", "i dragRangeLevel 8");
        Assert.DoesNotContain("achievement 11", Run(() => Player.Click("DragRangeUpgrade")));
        Assert.Contains("[social] achievement 11: 100", Run(() => Player.Click("DragRangeUpgrade")));
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(115, true)]
    public void LevelUpPackageIsSoldOutNearMaxLevel(int healthLevel, bool soldOut) {
        // Level 115 is five below 120, the health level that the max-level test treats as the cap.
        // There the pack shows sold out, and a click prints no "[billing] buy 1". At level 1 the
        // same click prints it.
        Open("i healthLevel " + healthLevel);
        Assert.Equal(soldOut, Shown("LevelUpSoldOut"));
        Assert.Equal(!soldOut, Run(() => Player.Click("LevelUpPackage")).Contains("[billing] buy 1"));
    }

    [Fact]
    public void OptionsOpenWithSoundAndSwitchSoundOffAndOn() {
        Open();
        bool played = false;
        // The listener is added before the click, so it records the PlaySound event that the
        // option button fires.
        Find("OptionButton").GetComponent<PlaySound>().onPlayEvent.AddListener(() => played = true);
        Player.Click("OptionButton");
        Player.Wait(0.5f);
        Assert.True(played);
        // The group's x scale is the open or closed check: it is 1 half a second after opening and
        // 0 half a second after OptionClose.
        Assert.Equal(1f, Find("OptionGroup").transform.localScale.x);
        Player.Click("BgmOff");
        Player.Click("EffectOff");
        Assert.True(SoundManager.instance.bgmAudioSource.mute);
        Assert.True(SoundManager.instance.effectAudioSource.mute);
        // The off buttons mute their source and store 0. BgmOn unmutes the BGM source and stores
        // 1.
        Assert.Equal(0, Int("bgmOn"));
        Assert.Equal(0, Int("effectOn"));
        Player.Click("BgmOn");
        Assert.False(SoundManager.instance.bgmAudioSource.mute);
        Assert.Equal(1, Int("bgmOn"));
        Assert.Contains("[url] https://www.facebook.com/", Run(() => Player.Click("OptionFacebook")));
        Player.Click("OptionClose");
        Player.Wait(0.5f);
        Assert.Equal(0f, Find("OptionGroup").transform.localScale.x);

        // Opening with effectOn 0 already saved shows that the stored value mutes the effect
        // source at start.
        Open("i effectOn 0");
        Assert.True(SoundManager.instance.effectAudioSource.mute);
    }

    [Fact]
    public void CriResetsEverythingButNoAdsAndSwitchesDoubleCoin() {
        Open("s coin 500", "i healthLevel 7");
        Player.Click("OptionButton");
        // CriDoubleOn sets doubleCoin to 1 and also sets noAds to 1. CriReset later clears the
        // other values but leaves noAds at 1.
        Player.Click("CriDoubleOn");
        Assert.Equal(1, Int("doubleCoin"));
        Assert.Equal(1, Int("noAds"));
        Player.Click("CriDoubleOff");
        Assert.Equal(0, Int("doubleCoin"));
        Player.Click("CriReset");
        // HasKey checks that the key was deleted, not just set back to a default value.
        Assert.False(PlayerPrefs.HasKey("healthLevel"));
        Assert.Equal(0, Coin());
        Assert.Equal(1, Int("noAds"));
        Player.Click("CriClose");
        Assert.False(Shown("CriPanel"));
    }

    [Theory]
    [InlineData("Facebook", "[url] https://www.facebook.com/")]
    [InlineData("MoreGames", "[url] https://play.google.com/store/apps/dev")]
    [InlineData("Rank", "[social] leaderboard all")]
    [InlineData("StageRank", "[social] leaderboard stage")]
    [InlineData("Achievement", "[social] achievements")]
    public void LinksAndServices(string button, string line) {
        Open();
        // Each row clicks one button and only needs its line somewhere in what that click printed,
        // so other prints from the same click don't matter.
        Assert.Contains(line, Run(() => Player.Click(button)));
    }

    [Fact]
    public void NoAdsShowsTheLoadingAndIsRefusedByTheUnpaidBilling() {
        Open();
        // The first click prints the unpaid billing answer and shows PurchaseLoading. A second
        // click while the loading is shown prints no billing line at all.
        Assert.Contains("[billing] buy 0: not paid", Run(() => Player.Click("NoAds")));
        Assert.True(Shown("PurchaseLoading"));
        Assert.DoesNotContain("[billing]", Run(() => Player.Click("NoAds")));
        // After 7.1 seconds the loading has closed, and noAds is still 0 because the purchase was
        // never paid.
        Player.Wait(7.1f);
        Assert.False(Shown("PurchaseLoading"));
        Assert.Equal(0, Int("noAds"));
    }

    [Fact]
    public void AnalyticsLogTheScreensAndTheEndlessMode() {
        Open("i currStage 3");
        // The trailing "\n" requires a line that ends right after "Lobby", so the "Lobby-Stage3"
        // line alone can't satisfy this check.
        Assert.Contains("[analytics] screen Lobby\n", output);
        Assert.Contains("[analytics] screen Lobby-Stage3", output);
        Assert.Contains("[analytics] event Lobby / Mode / Endless / 1", Run(() => Player.Click("ModeButton")));
    }

    [Fact]
    public void HiddenObjectTappedTenTimesSetsIsHiddenGet() {
        Open();
        Assert.InRange(Find("HiddenItem").transform.localPosition.x, -300f, 300f);
        // Nine taps still leave isHiddenGet at 0, and the tenth tap sets it to 1. The item starts
        // somewhere between -300 and 300 on x.
        for (int i = 0; i < 9; i++) Player.Click("HiddenItem");
        Assert.Equal(0, Int("isHiddenGet"));
        Player.Click("HiddenItem");
        Assert.Equal(1, Int("isHiddenGet"));
    }

    [Theory]
    [InlineData("111", 0)]
    [InlineData("111.5", 1)]
    public void RewardLightningGivesSword28AboveScore111(string topScore, int sword) {
        // A top score of exactly 111 gives no sword28, while 111.5 does, so the reward needs a
        // score strictly above 111. The value is saved with the "f" type.
        Open("f topInfiniteScore " + topScore);
        Assert.Equal(sword, Int("sword28"));
    }

    [Fact]
    public void CherryBlossomPetalsFallAndAreReused() {
        Open();
        // Exactly four petals are active at start, all below y 10. After seven seconds there are
        // still four active, no more and no fewer.
        GameObject[] petals = Engine.AllObjects().Where(g => g.name == "Petal" && g.activeSelf).ToArray();
        Assert.Equal(4, petals.Length);
        Assert.All(petals, p => Assert.True(p.transform.position.y < 10f));
        Player.Wait(7);
        Assert.Equal(4, Engine.AllObjects().Count(g => g.name == "Petal" && g.activeSelf));
    }

    [Fact]
    public void BestScoreShownInEndlessAndSyncedOnResume() {
        Open("s bestScore 42");
        Player.Click("ModeButton");
        Assert.Equal("42", Label("BestScore"));
        // The new best score is set directly in PrefManager. The label only shows 50 after the
        // pause and resume commands, which is the point where the lobby reads the value again.
        PrefManager.instance.setLongValue("bestScore", 50);
        Player.Command("pause");
        Player.Command("resume");
        Assert.Equal("50", Label("BestScore"));
    }

    [Fact]
    public void GooglePlayButtonsOnlyOnAndroid() {
        // The platform is set to iPhone and put back to Android in finally, so later tests and the
        // Open below run as Android even if the assertion fails.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try {
            Open();
            Assert.False(Shown("GooglePlay"));
        } finally {
            Application.platform = RuntimePlatform.Android;
        }
        Open();
        Assert.True(Shown("GooglePlay"));
    }

    [Fact]
    public void CharacterAnimationSleepsAndBackgroundChanges() {
        Open();
        UISpriteAnimation anim = Find("LobbyCharacter").GetComponent<UISpriteAnimation>();
        SpriteRenderer background = Find("Background").GetComponent<SpriteRenderer>();
        Sprite first = background.sprite;
        // The character is still for the first 2.5 seconds, plays until about 4.5 seconds, then
        // stops again. By then the background holds a different Sprite object.
        Assert.False(anim.isPlaying);
        Player.Wait(2.5f);
        Assert.True(anim.isPlaying);
        Player.Wait(2);
        Assert.False(anim.isPlaying);
        Assert.NotSame(first, background.sprite);
    }

    [Fact]
    public void PressingControllerRepeatsEventsWhileHeld() {
        Open();
        int count = 0;
        PressingController press = new GameObject("Press").AddComponent<PressingController>();
        press.throwEventTo = new EventDelegate(() => count++);
        press.onThrow = new EventDelegate(() => { });
        // No events come before fingerDown. One second held gives between 2 and 5 events; the
        // range allows for frame timing. After fingerUp the count stays frozen.
        Player.Wait(0.5f);
        Assert.Equal(0, count);
        press.fingerDown();
        Player.Wait(1);
        Assert.InRange(count, 2, 5);
        press.fingerUp();
        int held = count;
        Player.Wait(1);
        Assert.Equal(held, count);
    }

    [Fact]
    public void PlaySoundOnPressingLoopsUntilReleased() {
        Open();
        PlaySoundOnPressing press = new GameObject("Press").AddComponent<PlaySoundOnPressing>();
        press.soundName = "charge";
        press.isLoop = true;
        AudioSource effect = SoundManager.instance.effectAudioSource;
        // With isLoop set, the "charge" clip plays on the shared effect source until
        // onReleaseStopSound stops it.
        press.onPressPlaySound();
        Assert.Equal("charge", effect.clip.name);
        Assert.True(effect.isPlaying);
        press.onReleaseStopSound();
        Assert.False(effect.isPlaying);
    }

    [Theory]
    [InlineData(100, 600, 500, 600, "right")]
    [InlineData(360, 300, 360, 900, "up")]
    [InlineData(360, 600, 380, 600, "")]
    public void FourWaySwipeGivesTheDirection(float x1, float y1, float x2, float y2, string direction) {
        Open();
        string got = "";
        FourWaySwipeController swipe = new GameObject("Swipe").AddComponent<FourWaySwipeController>();
        swipe.onLeftToRightSwipe = new EventDelegate(() => got += "right");
        swipe.onRightToLeftSwipe = new EventDelegate(() => got += "left");
        swipe.onDownToUpSwipe = new EventDelegate(() => got += "up");
        swipe.onUpToDownSwipe = new EventDelegate(() => got += "down");
        swipe.onFingerDown = new EventDelegate(() => { });
        swipe.onFingerUp = new EventDelegate(() => { });
        // The 400 px horizontal drag gives "right". The 600 px drag with y rising gives "up". The
        // 20 px drag gives nothing. Appending to got means a second event would show up as extra
        // text.
        Player.Drag(x1, y1, x2, y2);
        Assert.Equal(direction, got);
    }
}
