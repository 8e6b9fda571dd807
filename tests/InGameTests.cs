/*
 * Plays the InGame scene through the host Player and checks dashes, turns, enemy fire, hits,
 * healing, pause, winning and losing by reading objects, labels and pools found by name. Play
 * writes a temp prefs file with the stage, the tutorial flag and a health level, starts the scene
 * and waits. Tests then drag on the 720 × 1280 screen, call onHitted or onHealed directly, or take
 * objects from pools and place them by hand. The health label reads 100 at health level 1 and 1290
 * at level 120, the two levels used here.
 */
using System.IO;
using System.Linq;
using EZObjectPools;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class InGameTests {
    string prefs;

    // Opens the InGame scene at a stage (the player starts at 0,0; a drag of 400 px is 7.5 world units), the
    // tutorial done unless told, and waits the stage intro out.
    void Play(int stage, bool didTutorial = true, float wait = 3f, int healthLevel = 1) {
        prefs = Path.GetTempFileName();
        // Three int lines in the tab format LoadFrom reads; didTutorial is written as 1 or 0.
        File.WriteAllLines(prefs, new[] { "i\tcurrStage\t" + stage, "i\tdidTutorial\t" + (didTutorial ? 1 : 0), "i\thealthLevel\t" + healthLevel });
        Player.Start(prefs, "InGame");
        Player.Wait(wait);
    }

    static GameObject Find(string name) { return Engine.AllObjects().First(g => g.name == name); }
    static bool Shown(string name) { return Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy); }
    static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
    static Samurai Hero() { return Find("Player").GetComponent<Samurai>(); }
    static Vector3 At() { return Find("Player").transform.position; }
    static long Turn() { return Find("@TurnManager").GetComponent<TurnManager>().getTurn(); }
    /// <summary>
    /// Counts only the active objects in the named pool's list, so free copies are left out.
    /// </summary>
    static int InUse(string pool) { return Find(pool).GetComponent<EZObjectPool>().ObjectList.Count(o => o.activeSelf); }
    /// <summary>
    /// Hands out an object from the pool container by pool name; the tests then move, stop or reset
    /// it themselves.
    /// </summary>
    static GameObject Take(string pool) { return Find("@PoolContainer").GetComponent<PoolContainer>().getObject(pool); }
    static EnemyBase[] Enemies() {
        return Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<EnemyBase>()).Where(e => e != null).ToArray();
    }
    static void WaitForTheEnd() {
        // Polls up to 100 steps of 0.05 s (5 s of game time) and returns even if the game never
        // ends.
        for (int i = 0; i < 100 && !GameManager.instance.isEndGame; i++) Player.Wait(0.05f);
    }
    /// <summary>
    /// The window at index 3 is the one these tests read as the result screen.
    /// </summary>
    static bool ResultShown() { return WindowManager.instance.windows[3].activeSelf; }

    [Fact]
    public void TheIntroShowsTheSavedStageAndADragDuringItDoesNothing() {
        // Waiting only 1 s keeps the stage intro up. Its labels show stage 5, and a drag then
        // neither moves the player from the origin nor counts a turn.
        Play(5, wait: 1f);
        Assert.Equal("5", Label("StageLabel"));
        Assert.Equal("boss", Label("StageDesLabel"));
        Assert.Equal("kill all boss", Label("GoalLabel"));
        Player.Drag(360, 500, 360, 900);
        Assert.Equal(Vector3.zero, At());
        Assert.Equal(0, Turn());
        Player.Wait(2f);
        Assert.False(Shown("StageBanner"));
        // After 2 s more the banner is gone, and a 400 px drag moves the player 7.5 units up and
        // counts turn 1.
        Player.Drag(360, 500, 360, 900);
        Player.Wait(0.5f);
        Assert.Equal(7.5f, At().y, 2);
        Assert.Equal(1, Turn());
    }

    [Fact]
    public void TheFirstGameShowsTheTutorialAndALaterOneDoesNot() {
        Play(1, didTutorial: false, wait: 1f);
        Assert.Contains("TutorialText: Drag to dash", Player.Screen());
        Assert.False(Shown("StageBanner"));
        Player.Click("TutorialNext");
        Player.Click("TutorialDone");
        Assert.Equal(1, PrefManager.instance.getIntValue("didTutorial"));
        Assert.False(Shown("TutorialWindow"));
        Player.Wait(1f);
        Assert.True(Shown("StageBanner"));

        PlayerPrefs.SaveTo(prefs);
        Player.Start(prefs, "InGame");
        Player.Wait(1f);
        Assert.False(Shown("TutorialWindow"));
        Assert.True(Shown("StageBanner"));
    }

    [Fact]
    public void ADashGoesWhereTheDragPointsNoFartherThanTheRangeAndStopsAtTheWall() {
        Play(1);
        // 1100 px up would be 1100 / 400 × 7.5 ≈ 20.6 units, so ending at the stage 1 drag range
        // shows the clamp.
        Player.Drag(360, 100, 360, 1200);
        Player.Wait(0.5f);
        Assert.Equal(LevelDesign.getDragRange(1), At().y, 2);
        // Two 700 px drags to the right, 13.125 units each before any range limit, would pass x
        // 12.99. Ending between 11.5 and 12.99 shows the wall stopping him, and each dash still
        // counts a turn, three in all.
        Player.Drag(0, 640, 700, 640);
        Player.Wait(0.5f);
        Player.Drag(0, 640, 700, 640);
        Player.Wait(0.5f);
        Assert.InRange(At().x, 11.5f, 12.99f);
        Assert.Equal(3, Turn());
    }

    [Fact]
    public void ADashThroughAnEnemyHitsItAndItsDeathPaysCoinsAndDropsItems() {
        Play(1);
        // A 400 px dash up runs through an enemy for 101 damage. The kill pays stage 1's coin
        // amount, counts one kill and leaves 4 to 6 items in use.
        Player.Drag(360, 500, 360, 900);
        Player.Wait(0.2f);
        Assert.Contains("DamageLabel: -101", Player.Screen());
        ResultCollector result = Find("SamuraiResult").GetComponent<ResultCollector>();
        Assert.Equal(LevelDesign.getCoinAmount(1), result.getScore("coin"));
        Assert.Equal(1, result.getScore("kill"));
        Assert.InRange(InUse("ItemPool"), 4, 6);
        Assert.Equal(1, StageResult.numOfEnemy);
    }

    [Fact]
    public void EnemiesWarnOnATurnAndFireOnTheNext() {
        Play(1, healthLevel: 120);
        // A 20 px drag makes a short dash. Two enemies warn but no shuriken is out yet; the next
        // dash back clears the warnings and puts 28 shurikens out.
        Player.Drag(360, 640, 380, 640);
        Player.Wait(0.2f);
        Assert.Equal(2, Engine.AllObjects().Count(g => g.name == "Warning" && g.activeInHierarchy));
        Assert.Equal(0, InUse("NormalShurikenPool"));
        Player.Drag(380, 640, 360, 640);
        Player.Wait(0.2f);
        Assert.False(Shown("Warning"));
        Assert.Equal(28, InUse("NormalShurikenPool"));

        // A killed enemy that its pool hands out again still hears the turns.
        Enemies()[0].onHitted(10000);
        // 1.6 s passes after the kill before the pool is asked again. The copy is then placed at
        // 0,6 and every IResetable part in it is reset.
        Player.Wait(1.6f);
        GameObject again = Take("NormalEnemyPool");
        again.transform.position = new Vector3(0, 6, 0);
        foreach (IResetable part in again.GetComponentsInChildren<IResetable>()) part.onReset();
        Player.Wait(3f);
        Player.Drag(360, 640, 380, 640);
        Player.Wait(0.2f);
        // After 3 s, the next turn is expected to raise the reused enemy's warning, so it still
        // receives turn calls.
        Assert.True(again.GetComponentInChildren<NormalEnemy>().warning.activeSelf);
    }

    [Fact]
    public void ShurikensHurtHimWhileHeStandsAndHisSwordCutsThemInADash() {
        Play(1, healthLevel: 120);
        // A shuriken left where the pool hands it out hits the standing player within 0.1 s: 1290
        // falls to 1200 and the shuriken goes inactive.
        GameObject shuriken = Take("NormalShurikenPool");
        Player.Wait(0.1f);
        Assert.Equal("hp1200 / 1290", Label("HealthLabel"));
        Assert.False(shuriken.activeSelf);

        // This one is placed 4 units to the right and stopped. A 240 px drag (4.5 units) dashes
        // through it, counts one hit and costs no health.
        shuriken = Take("NormalShurikenPool");
        shuriken.transform.position = new Vector3(4, 0, 0);
        Player.Wait(0.1f);
        shuriken.GetComponent<Move>().stopMove();
        Player.Drag(360, 640, 600, 640);
        Player.Wait(0.3f);
        Assert.Equal("1 hit", Label("HitCountLabel"));
        Assert.Equal("hp1200 / 1290", Label("HealthLabel"));
    }

    [Fact]
    public void KillingEveryEnemyWinsAndTheResultShowsAfter3_3s() {
        Play(1, healthLevel: 120);
        // Three drags with no wait between them are expected to end stage 1 in a win.
        Player.Drag(360, 500, 360, 900);
        Player.Drag(360, 900, 360, 300);
        Player.Drag(360, 900, 360, 300);
        WaitForTheEnd();
        Assert.True(Hero().isWin);
        Assert.True(StageResult.isSuccess);
        // The win particle shows by 0.5 s after the end. The result is hidden at 3.2 s and shown
        // by 3.4 s, so it opens near 3.3 s.
        Player.Wait(0.5f);
        Assert.True(Shown("WinParticle"));
        Player.Wait(2.7f);
        Assert.False(ResultShown());
        Player.Wait(0.2f);
        Assert.True(ResultShown());
    }

    [Fact]
    public void StandingInTheShurikensLosesAndTheResultShowsAfter1_9s() {
        Play(1);
        // Two 20 px dashes leave him standing in the shurikens, and at health level 1 he ends at 0
        // of 100.
        Player.Drag(360, 640, 380, 640);
        Player.Drag(380, 640, 360, 640);
        WaitForTheEnd();
        Assert.Equal("hp0 / 100", Label("HealthLabel"));
        Assert.False(StageResult.isSuccess);
        // The result stays hidden at 1.8 s after the end and shows by 2.0 s.
        Player.Wait(1.8f);
        Assert.False(ResultShown());
        Player.Wait(0.2f);
        Assert.True(ResultShown());
    }

    [Fact]
    public void AHitBombBlowsUpAndItsBlastHurtsHimNearBy() {
        // A 20 px dash hits stage 4's bomb, and 1 s later exactly that stage's enemy attack has
        // been taken from 1290.
        Play(4, healthLevel: 120);
        Player.Drag(360, 640, 380, 640);
        Player.Wait(1f);
        Assert.Equal("hp" + (1290 - LevelDesign.getEnemyAttack(4)) + " / 1290", Label("HealthLabel"));
    }

    [Fact]
    public void TheStageIsWonWhenItsLastEnemyDies() {
        Play(2);
        // Stage 2 has three active enemies and a count of 3. Each takes 10000 damage, and only the
        // third death ends the game.
        EnemyBase[] enemies = Enemies();
        Assert.Equal(3, enemies.Length);
        Assert.Equal(3, StageResult.numOfEnemy);
        enemies[0].onHitted(10000);
        enemies[1].onHitted(10000);
        Assert.False(GameManager.instance.isEndGame);
        enemies[2].onHitted(10000);
        Assert.True(Hero().isWin);
        Assert.True(StageResult.isSuccess);
    }

    [Fact]
    public void ABossStageCountsOnlyItsBossesAndScalesThem() {
        Play(5);
        // Stage 5 counts one boss and no plain enemies, and the boss's parent is scaled by 1.5.
        // Damage of its full health minus one leaves it standing until the last point.
        Assert.Equal(1, StageResult.numOfBossEnemy);
        Assert.Equal(0, StageResult.numOfEnemy);
        EnemyBase boss = Enemies().Single();
        Assert.True(boss.isBoss);
        Assert.Equal(1.5f, boss.transform.parent.localScale.x);
        boss.onHitted(LevelDesign.getBossEnemyHealth(5) - 1);
        Assert.False(Hero().isWin);
        boss.onHitted(1);
        Assert.True(Hero().isWin);
        Assert.Equal(0, StageResult.numOfBossEnemy);
    }

    [Fact]
    public void HealthAtZeroLosesTheStageAndHealingStopsAtFull() {
        Play(1, healthLevel: 120);
        // 100 damage takes 1290 to 1190. 500 healing stops at the 1290 maximum, and 5000 damage
        // stops at 0 rather than going negative, ending the game in a loss.
        Hero().onHitted(100);
        Assert.Equal("hp1190 / 1290", Label("HealthLabel"));
        Hero().onHealed(500f);
        Assert.Equal("hp1290 / 1290", Label("HealthLabel"));
        Hero().onHitted(5000);
        Assert.Equal("hp0 / 1290", Label("HealthLabel"));
        Assert.True(GameManager.instance.isEndGame);
        Assert.False(StageResult.isSuccess);
    }

    [Fact]
    public void PauseStopsTheGameUntilResume() {
        // A pause during the tutorial leaves the tutorial open.
        Play(1, didTutorial: false, wait: 1f);
        Player.Click("PauseButton");
        Player.Click("ResumeButton");
        // Click's result must be true, so the tutorial buttons still answer after a pause and
        // resume.
        Assert.True(Player.Click("TutorialNext"));
        Assert.True(Player.Click("TutorialDone"));
        Player.Wait(3f);
        // While paused, timeScale is 0 and a drag leaves the player at the origin. Resuming sets
        // it to 1, and the same 240 px drag then moves him over 4 units.
        Player.Click("PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("PauseTitle: pause", Player.Screen());
        Player.Drag(360, 640, 600, 640);
        Assert.Equal(Vector3.zero, At());
        Player.Click("ResumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseWindow"));
        Player.Drag(360, 640, 600, 640);
        Player.Wait(0.3f);
        Assert.True(At().x > 4f);
    }

    [Fact]
    public void TheCoinVideoPaysARandomAmount() {
        Play(1);
        // Calling the video's end handler directly is expected to pay between 50 and 150 coins.
        GameManager.instance.onCoinRewardVidioEnd();
        Assert.InRange(PrefManager.instance.getLongValue("coin"), 50, 150);
    }
}
