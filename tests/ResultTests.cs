/*
 * Plays stage 1 of InGame from chosen saved values and checks the result window. It looks at the
 * coins paid, the challengeStage update and the buttons that lead on. StartStage1 must run first,
 * then either WinStage1 or Lose, and only then are the result buttons clicked. Expected coin
 * amounts come from LevelDesign rather than fixed numbers.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ResultTests {
    static PrefManager Prefs { get { return PrefManager.instance; } }

    /// <summary>Stage 1 of InGame with the given saved values, tutorial done, intro over.</summary>
    static void StartStage1(int challengeStage, int doubleCoin = 0) {
        // The lines are written already tab-separated, and each call uses a fresh file, so the
        // second StartStage1 in one test starts from these values alone.
        string prefs = Path.GetTempFileName();
        File.WriteAllLines(prefs, new[] {
            "i\tcurrStage\t1", "i\tdidTutorial\t1", "i\tchallengeStage\t" + challengeStage, "i\tdoubleCoin\t" + doubleCoin });
        Player.Start(prefs, "InGame");
        Player.Wait(3);
    }

    /// <summary>Kills stage 1's two enemies (at 0,6 and 0,-6) and waits for the result window.</summary>
    static void WinStage1() {
        Player.Drag(360, 640, 360, 900);
        Player.Wait(2);
        Player.Drag(360, 640, 360, 300);
        Player.Wait(2);
        Player.Drag(360, 640, 360, 300);
        // The last wait leaves time for the result window to appear after the second enemy falls.
        Player.Wait(4);
    }

    /// <summary>Stands in stage 1's shurikens (two short dashes) until the result window shows.</summary>
    static void Lose() {
        Player.Drag(360, 640, 380, 640);
        Player.Drag(380, 640, 360, 640);
        Player.Wait(5);
    }

    [Fact]
    public void WinPaysTheCoinsAndNextStageStartsTheFollowingStage() {
        StartStage1(1);
        WinStage1();
        // With doubleCoin 0 the win pays twice the stage-1 amount from LevelDesign. The DoubleCoin
        // test expects four times that amount.
        long earned = 2 * LevelDesign.getCoinAmount(1);
        Assert.Contains("EarnCoin: +" + earned, Player.Screen());
        Assert.Equal(earned, Prefs.getLongValue("coin"));
        Assert.Equal(2, Prefs.getIntValue("challengeStage"));

        // Click returns whether the click happened, so asserting true checks that NextStage could
        // be pressed.
        Assert.True(Player.Click("NextStage"));
        Player.Wait(1);
        Assert.Equal("InGame", Engine.sceneName);
        Assert.Equal(2, Prefs.getIntValue("currStage"));
    }

    [Fact]
    public void RewardVideoPaysOnceAndHomeGoesToTheLobby() {
        StartStage1(1);
        WinStage1();
        long earned = Prefs.getLongValue("coin");
        Player.Click("RewardVideo");
        // The second click doesn't pay again: the coins end at exactly twice what the win paid.
        Player.Click("RewardVideo");
        Assert.Equal(2 * earned, Prefs.getLongValue("coin"));

        Player.Click("Home");
        Player.Wait(1);
        Assert.Equal("lobby", Engine.sceneName);
        Assert.Equal(1, Prefs.getIntValue("isFromInGameScene"));
    }

    [Fact]
    public void DoubleCoinDoublesTheStageCoins() {
        StartStage1(1, 1);
        WinStage1();
        Assert.Equal(4 * LevelDesign.getCoinAmount(1), Prefs.getLongValue("coin"));
    }

    [Fact]
    public void StageRisesOnlyOnAWinAtTheTopStage() {
        // A win at stage 1 while challengeStage is 3 leaves it at 3. A loss at stage 1 leaves 1
        // and disables NextStage.
        StartStage1(3);
        WinStage1();
        Assert.Equal(3, Prefs.getIntValue("challengeStage"));

        StartStage1(1);
        Lose();
        Assert.Contains("ResultTitle", Player.Screen());
        Assert.Equal(1, Prefs.getIntValue("challengeStage"));
        Assert.False(GameObject.Find("NextStage").GetComponent<UIButton>().isEnabled);
    }
}
