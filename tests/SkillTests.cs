using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SkillTests {
    // Stage 1 (enemies at 0,6 and 0,-6) with the given sword as the current one; the wait covers the intro and a
    // full charge. A drag of 40 px is a dash of 0.75 world units.
    static void Play(int sword) {
        string prefs = Path.GetTempFileName();
        File.WriteAllLines(prefs, new[] { "i\tcurrentSword\t" + sword, "i\tsword" + sword + "\t1", "i\tdidTutorial\t1" });
        Player.Start(prefs, "InGame");
        Player.Wait(3f);
    }

    static GameObject Find(string name) { return Engine.AllObjects().First(g => g.name == name); }
    static bool Shown(string name) { return Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy); }
    static int Enemies() { return Engine.AllObjects().Count(g => g.activeInHierarchy && g.GetComponent<EnemyBase>() != null); }

    [Fact]
    public void TheChargeFillsOverTicksAndTheNextDashUsesIt() {
        Play(15);
        Assert.True(Shown("SkillLightning"));
        Assert.False(Shown("DarkSkill"));
        Player.Drag(360, 640, 400, 640);
        Assert.True(Shown("DarkSkill"));
        Assert.False(Shown("SkillLightning"));
        Player.Wait(0.5f);
        Assert.True(Find("SkillBar").GetComponent<UISlider>().value < 0.5f);
        Player.Wait(1.5f);
        Assert.False(Shown("DarkSkill"));
        Assert.True(Shown("SkillLightning"));

        Play(0);
        Assert.False(Shown("SkillLightning"));
        Player.Drag(360, 640, 400, 640);
        Player.Wait(0.5f);
        Assert.Equal(0f, Find("SkillBar").GetComponent<UISlider>().value);
        Assert.DoesNotContain(Find("Player").GetComponent<Samurai>().skills, s => s != null && s.activeSelf);
    }

    [Fact]
    public void ADamageSkillHitsWhatItTouches() {
        Play(15);
        Assert.Equal(2, Enemies());
        // Too short a dash for the sword to reach either enemy: the skill around him kills both.
        Player.Drag(360, 640, 400, 640);
        Player.Wait(0.2f);
        Assert.Contains("KillLabel: 2", Player.Screen());
        Player.Wait(1.5f);
        Assert.Equal(0, Enemies());

        // A plain skill's effect is a gust that deals the sword's damage within its reach.
        Play(12);
        Player.Drag(360, 640, 400, 640);
        Player.Wait(0.7f);
        Assert.Contains("KillLabel: 2", Player.Screen());
    }

    [Fact]
    public void TheWindSkillKnocksBack() {
        Play(19);
        GameObject shuriken = Find("@PoolContainer").GetComponent<PoolContainer>().getObject("NormalShurikenPool");
        shuriken.transform.position = new Vector3(3f, 0f, 0f);
        Player.Wait(0.1f);
        shuriken.GetComponent<Move>().speed = 0f;
        Player.Drag(400, 640, 360, 640);
        Player.Wait(0.5f);
        Assert.True(shuriken.activeSelf);
        Assert.True(shuriken.transform.position.x > 8.5f);
    }

    [Fact]
    public void ThePinkSkillGivesTwentyHealthBack() {
        Play(16);
        Find("Player").GetComponent<Samurai>().onHitted(50);
        Assert.Equal("hp54 / 104", Find("HealthLabel").GetComponent<UILabel>().text);
        Player.Drag(360, 640, 760, 640);
        Player.Wait(0.7f);
        Assert.Equal("hp74 / 104", Find("HealthLabel").GetComponent<UILabel>().text);
    }
}
