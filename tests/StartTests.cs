/*
 * Checks that the start scene moves on to the lobby, that saved values survive a restart from the
 * same prefs file, and that LevelDesign gives the expected values at a few chosen levels. The
 * restart test depends on PlayerPrefs.SaveTo writing to the same path that the second Player.Start
 * reads.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests {
    [Fact]
    public void StartGoesOnToLobbyAndSavedValuesSurviveARestart() {
        string prefs = Path.GetTempFileName();
        // The first start runs with no file, so currStage gets its default of 1, and an unknown
        // int key reads as -1.
        File.Delete(prefs);
        Player.Start(prefs, "start");
        Player.Wait(3);
        Assert.Equal("lobby", Engine.sceneName);
        Assert.Equal(1, PrefManager.instance.getIntValue("currStage"));
        Assert.Equal(-1, PrefManager.instance.getIntValue("noSuchValue"));
        PrefManager.instance.setLongValue("coin", 1234);
        PrefManager.instance.setIntValue("currStage", 7);
        // Writes the in-memory values to the same path, so the second start reads coin 1234 and
        // stage 7 back from it.
        PlayerPrefs.SaveTo(prefs);

        Player.Start(prefs, "start");
        Player.Wait(1);
        Assert.Equal(1234, PrefManager.instance.getLongValue("coin"));
        Assert.Equal(7, PrefManager.instance.getIntValue("currStage"));
    }

    [Fact]
    public void LevelCurves() {
        // The expected values, worked out: health 100 at level 1, attack 128 at level 10 (written
        // as 101 + 3 * 9), drag range 9 at level 1, and boss health 640 at 5. A health price asked
        // for past the max level gives -1. The drag-range price at level 12 with max 50 and base
        // 300 is 10300.
        Assert.Equal(100, LevelDesign.getHealth(1));
        Assert.Equal(101 + 3 * 9, LevelDesign.getAttack(10));
        Assert.Equal(9.0f, LevelDesign.getDragRange(1));
        Assert.Equal(-1, LevelDesign.getHealthPrice(LevelDesign.getHealthMaxLevel() + 1, LevelDesign.getHealthMaxLevel(), 100));
        Assert.Equal(640, LevelDesign.getBossEnemyHealth(5));
        Assert.Equal(300 + 100 * 100, LevelDesign.getDragRangePrice(12, 50, 300));
    }
}
