using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ResultTests {
    static PrefManager Prefs { get { return PrefManager.instance; } }

    /// <summary>Stage 1 of InGame with the given saved values, tutorial done, intro over.</summary>
    static void StartStage1(int challengeStage, int doubleCoin = 0) {
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        Player.Start(prefs, "InGame");
        Prefs.setIntValue("didTutorial", 1);
        Prefs.setIntValue("challengeStage", challengeStage);
        Prefs.setIntValue("doubleCoin", doubleCoin);
        Application.LoadLevel("InGame");
        Player.Wait(4);
    }

    /// <summary>Kills stage 1's two enemies (at 0,6 and 0,-6) and waits for the result window.</summary>
    static void WinStage1() {
        Player.Drag(360, 640, 360, 900);
        Player.Wait(2);
        Player.Drag(360, 640, 360, 300);
        Player.Wait(2);
        Player.Drag(360, 640, 360, 300);
        Player.Wait(4);
    }

    static void Lose() {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Samurai>().onHitted(1000000);
        Player.Wait(2.5f);
    }

    [Fact]
    public void WinPaysTheCoinsAndNextStageStartsTheFollowingStage() {
        StartStage1(1);
        WinStage1();
        long earned = 2 * LevelDesign.getCoinAmount(1);
        Assert.Contains("EarnCoin: +" + earned, Player.Screen());
        Assert.Equal(earned, Prefs.getLongValue("coin"));
        Assert.Equal(2, Prefs.getIntValue("challengeStage"));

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
