/*
 * Drives the boss raid scene through the host Player (Start with a prefs file and a scene name,
 * then Wait, Drag, Click and Screen) and checks its state by looking objects up by name in
 * Engine.AllObjects. Each test writes a fresh temp prefs file in the tab-separated format that
 * PlayerPrefs.LoadFrom reads, starts the scene and waits the intro out before acting. Damage comes
 * either from dashes or from calling onHitted on the boss or the hero directly. Phase changes are
 * stepped by hand with PhaseTrigger.checkPhaseChange.
 */
using System.IO;
using System.Linq;
using EZObjectPools;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class BossTests {
    /// <summary>
    /// Kept per instance so a test can write PlayerPrefs back to the same file with SaveTo and
    /// start the scene again from it.
    /// </summary>
    string prefs;

    // Opens the boss raid in the endless mode (player at 0,-5, boss at 0,4; a drag of 500 px up is a full 9-unit dash)
    // and waits the intro out.
    void Play(float wait = 6f, params string[] more) {
        prefs = Path.GetTempFileName();
        // Each line is a type tag, a key and a value split by tabs. Extra lines from more come
        // after the fixed ones, and LoadFrom assigns in file order, so a repeated key takes its
        // last value.
        File.WriteAllLines(prefs, new[] { "i\tmode\t1", "i\tdidTutorial\t1" }.Concat(more));
        Player.Start(prefs, "bossMode");
        Player.Wait(wait);
    }

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test at once; the
    /// match may be inactive.
    /// </summary>
    static GameObject Find(string name) { return Engine.AllObjects().First(g => g.name == name); }
    /// <summary>
    /// Counts only copies active in the hierarchy, so inactive pooled copies of the same name are
    /// left out.
    /// </summary>
    static int Shown(string name) { return Engine.AllObjects().Count(g => g.name == name && g.activeInHierarchy); }
    static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
    static InfiniteBossEnemy Boss() { return Find("Boss").GetComponent<InfiniteBossEnemy>(); }
    static Samurai Hero() { return Find("Player").GetComponent<Samurai>(); }
    static PhaseTrigger Trigger() { return Find("PhaseDescriptor").GetComponent<PhaseTrigger>(); }
    static long Turn() { return Find("@TurnManager").GetComponent<TurnManager>().getTurn(); }
    /// <summary>
    /// Screen y 400 to 900 is the 500 px of a full upward dash: 9 units, from the player at -5 to
    /// the boss row at 4. The 0.3 s wait comes before the next check, and DashDown is the same drag
    /// reversed.
    /// </summary>
    static void DashUp() { Player.Drag(360, 400, 360, 900); Player.Wait(0.3f); }
    static void DashDown() { Player.Drag(360, 900, 360, 400); Player.Wait(0.3f); }
    static void WaitForResult() {
        // Polls up to 120 steps of 0.05 s (6 s of game time) until the window at index 3 is
        // active, then waits one step more. The loop also ends after 6 s if the window never
        // opens, leaving the asserts to fail.
        for (int i = 0; i < 120 && !WindowManager.instance.windows[3].activeSelf; i++) Player.Wait(0.05f);
        Player.Wait(0.05f);
    }

    [Fact]
    public void TheIntroVisitsTheBossThenHandsControlToThePlayer() {
        // After only 2 s the intro still runs: the camera sits at the boss's y of 4, and a dash
        // leaves the hero at -5 with the turn at 0. After 4 s more, Tracking is on and the same
        // dash moves him from -5 to 4 and counts turn 1.
        Play(2f);
        Assert.Equal(4f, Camera.main.transform.position.y, 1);
        DashUp();
        Assert.Equal(-5f, Hero().transform.position.y, 2);
        Assert.Equal(0, Turn());
        Player.Wait(4f);
        Assert.True(Camera.main.GetComponent<Tracking>().enabled);
        DashUp();
        Assert.Equal(4f, Hero().transform.position.y, 2);
        Assert.Equal(1, Turn());
    }

    [Fact]
    public void DashesHitTheBossAndTheScoreRises() {
        Play();
        Assert.Equal("0", Label("BossScore"));
        DashUp();
        // One hit of 101 against 199000 health, scaled so that a full kill shows 111: 101 / 199000
        // × 111 ≈ 0.0563, shown with two decimals as 0.06.
        Assert.Equal((101f / 199000f * 111f).ToString("N2"), Label("BossScore"));
        Assert.Contains("DamageLabel: -101", Player.Screen());
    }

    [Fact]
    public void TheDashStartsTheBossDashAlongItsGuideLine() {
        Play(6f, "i\thealthLevel\t1000");
        // A 200 px drag to the left is expected to show one guide line. The trajectory marker's
        // position is read before the dash hides the line, and 1 s later the boss must stand on it
        // to three decimals.
        Player.Drag(360, 640, 160, 640);
        Player.Wait(0.3f);
        Assert.Equal(1, Shown("BossGuideLine"));
        Vector3 target = Find("BossGuideTrajectory").transform.position;
        DashUp();
        Assert.Equal(0, Shown("BossGuideLine"));
        Player.Wait(1f);
        Assert.Equal(target.x, Boss().transform.position.x, 3);
        Assert.Equal(target.y, Boss().transform.position.y, 3);
    }

    [Fact]
    public void AGroupPoolWithEveryGroupInUseGrowsForTheNextGroup() {
        Play();
        EZObjectPool[] pools = Find("PatternGenerator").GetComponentsInChildren<EZObjectPool>();
        // Groups whose monsters flew off stay in use.
        foreach (GameObject group in pools.SelectMany(p => p.ObjectList)) group.SetActive(true);
        // With every group already active, no free one is left, so the dash's next group needs the
        // pools to grow. They end at 46 objects in all, each still active.
        DashUp();
        Assert.Equal(46, pools.Sum(p => p.ObjectList.Count));
        Assert.All(pools.SelectMany(p => p.ObjectList), group => Assert.True(group.activeSelf));
    }

    [Fact]
    public void PhasesChangeBelow80And30PercentOfHealth() {
        Play();
        PhaseTrigger trigger = Trigger();
        // 199000 / 5 = 39800 damage leaves 159200, exactly 80% of 199000, which is not yet below
        // it. One point more goes under 80% and a phase change is pending.
        Boss().onHitted(199000 / 5);
        Assert.False(trigger.needPhaseChangeAnim());
        Boss().onHitted(1);
        Assert.True(trigger.needPhaseChangeAnim());
        // Applying the change moves to phase 2 and clears the pending flag.
        trigger.checkPhaseChange();
        Assert.Equal(2, LevelDesign.currentPhase);
        Assert.False(trigger.needPhaseChangeAnim());
        // 199000 / 2 − 2 = 99498 more leaves 59701, one above 30% (59700). The last 2 points bring
        // it to 59699, and phase 3 shows the label "the last".
        Boss().onHitted(199000 / 2 - 2);
        Assert.False(trigger.needPhaseChangeAnim());
        Boss().onHitted(2);
        trigger.checkPhaseChange();
        Assert.Equal(3, LevelDesign.currentPhase);
        Assert.Equal("the last", Label("PhaseLabel"));
    }

    [Fact]
    public void AFallBelow30PercentAtOnceGoesThroughPhase2To3() {
        Play();
        // 150000 at once leaves 49000, under 30%, and a single checkPhaseChange is expected to
        // land on phase 3 with nothing left pending.
        Boss().onHitted(150000);
        Trigger().checkPhaseChange();
        Assert.Equal(3, LevelDesign.currentPhase);
        Assert.False(Trigger().needPhaseChangeAnim());
    }

    [Fact]
    public void Phase2PlaysItsBannerAndLightningStrikesFollow() {
        Play(6f, "i\thealthLevel\t1000");
        // 40000 damage leaves 159000, below 80%, so phase 2 is expected after the following dash,
        // with its banner text on screen within 2.5 s.
        Boss().onHitted(40000);
        DashUp();
        Assert.Equal(2, LevelDesign.currentPhase);
        Player.Wait(2.5f);
        Assert.Contains("PhaseDes1: Lightning sword", Player.Screen());
        Player.Wait(2f);
        DashDown();
        // Four warnings appear after one dash, and the dash after that is expected to turn them
        // into bolts.
        Assert.Equal(4, Shown("StrikeWarning"));
        DashUp();
        var struck = new System.Collections.Generic.HashSet<GameObject>();
        // Bolts are gathered into a set over 20 steps of 0.05 s, so a bolt active on several steps
        // counts once and bolts active at different times all count. The loop's increment waits
        // after each step.
        for (int i = 0; i < 20; i++, Player.Wait(0.05f)) struck.UnionWith(Engine.AllObjects().Where(g => g.name == "StrikeBolt" && g.activeInHierarchy));
        Assert.Equal(4, struck.Count);
        Assert.Equal(0, Shown("StrikeWarning"));
    }

    [Fact]
    public void TheBosssDeathShowsTheResultPaysAndKeepsTheBestScore() {
        Play();
        // A kill of the whole 199000 at once opens the result with the gacha panel, 5000 coins and
        // a best of 111.00%.
        Boss().onHitted(199000);
        WaitForResult();
        Assert.Equal(1, Shown("GachaContent"));
        Assert.Equal("+5000", Label("EarnCoin"));
        Assert.Equal("111.00%", Label("TopHitPercent"));
        Assert.Equal(5000, PrefManager.instance.getLongValue("coin"));
        // Writes the in-memory values, coins and best score included, to the same file so that the
        // second start below begins from them.
        PlayerPrefs.SaveTo(prefs);

        Player.Start(prefs, "bossMode");
        Player.Wait(6f);
        // A hero killed before any hit scores 0.00%, yet the best stays 111 from the saved file.
        Hero().onHitted(1000000);
        WaitForResult();
        Assert.Equal(1, Shown("ResultContent"));
        Assert.Equal("0.00%", Label("HitPercent"));
        Assert.Equal("111.00%", Label("TopHitPercent"));
        Assert.Equal(111f, PrefManager.instance.getFloatValue("topInfiniteScore"));
    }

    [Fact]
    public void CoinsGrowWithDamageDoubleCoinAndPhase() {
        // With doubleCoin set, half the health, a phase change and the hero's death are expected
        // to pay 10000 coins.
        Play(6f, "i\tdoubleCoin\t1");
        Boss().onHitted(199000 / 2);
        Trigger().checkPhaseChange();
        Hero().onHitted(1000000);
        WaitForResult();
        Assert.Equal(10000, PrefManager.instance.getLongValue("coin"));
        // The first video click pays more; the second pays nothing, so the coins stay at paid.
        Player.Click("RewardVideo");
        long paid = PrefManager.instance.getLongValue("coin");
        Assert.True(paid > 10000);
        Player.Click("RewardVideo");
        Assert.Equal(paid, PrefManager.instance.getLongValue("coin"));
    }

    [Fact]
    public void ABestScoreAbove111UnlocksSword28InTheLobby() {
        prefs = Path.GetTempFileName();
        // An f line loads as the float 111.5, and a lobby start alone is expected to grant
        // sword28.
        File.WriteAllLines(prefs, new[] { "f\ttopInfiniteScore\t111.5" });
        Player.Start(prefs, "lobby");
        Player.Wait(0.1f);
        Assert.Equal(1, PrefManager.instance.getIntValue("sword28"));
    }
}
