// The sword skills of the InGame scene: one skill object per skill sword, children of the player, off until a
// dash fires it; the shield of swords 22 and 27; the Sunwukong and Hanzo trajectories.
using System;
using UnityEngine;

public static partial class Scenes {
    static void AddSkills(GameObject player) {
        Samurai samurai = player.GetComponent<Samurai>();
        Sword sword = samurai.sword;
        Animator playerAnimator = samurai.animator;
        SamuraiStatus status = samurai.status;

        // The shield shows when the charge of sword 22 or 27 completes and goes when their skill fires.
        Sheild sheild = Kit.Add<Sheild>("Sheild", player);
        sheild.sheildImage = Kit.Obj("SheildImage", sheild.gameObject);
        sheild.sheildImage.AddComponent<SpriteRenderer>();
        ChangeSheidImage image = sheild.sheildImage.AddComponent<ChangeSheidImage>();
        image.izanami = Kit.Sprite("sheild_izanami");
        image.hattori = Kit.Sprite("sheild_hattori");
        Deactivate hideSheild = sheild.sheildImage.AddComponent<Deactivate>();
        sheild.sheildImage.SetActive(false);
        status.sheild = sheild;

        SunwukongTrajectory sunwukong = SkillTrajectory<SunwukongTrajectory>("SunwukongTrajectory", player);
        HattoriTrajectory hanzoGuide = SkillTrajectory<HattoriTrajectory>("HanzoGuide", player);
        HattoriTrajectory hanzoTrail = SkillTrajectory<HattoriTrajectory>("HanzoTrajectory", player);
        status.sunwukongTrajectory = sunwukong;
        status.hanzoTrajectory = hanzoGuide;

        GameObject[] skills = samurai.skills = new GameObject[NumOfSwords];
        skills[12] = NewSkill<Skill>(player, "FlameSkill", 0f).gameObject;
        skills[13] = NewSkill<Skill>(player, "AquaSkill", 0f).gameObject;
        skills[14] = NewSkill<LightSkill>(player, "LightSkill", 7f, s => s.sword = sword).gameObject;
        skills[15] = NewSkill<DarkSkill>(player, "DarkSkill", 7f, s => s.sword = sword).gameObject;
        skills[16] = NewSkill<PinkySkill>(player, "PinkySkill", 0f, s => s.player = samurai).gameObject;
        skills[17] = NewSkill<ShurikenSkill>(player, "ShurikenSkill", 7f, s => s.sword = sword).gameObject;
        skills[18] = NewSkill<Skill>(player, "GhostSkill", 0f).gameObject;
        skills[19] = NewSkill<WindSkill>(player, "WindSkill", 8f).gameObject;
        skills[22] = NewSkill<Skill>(player, "IzanamiSkill", 0f, null, new EventDelegate(hideSheild, "deactivate")).gameObject;
        skills[23] = NewSkill<Skill>(player, "SunwukongSkill", 0f, null, new EventDelegate(sunwukong, "onSkillEnd")).gameObject;
        skills[24] = NewSkill<Skill>(player, "SainSkill", 0f).gameObject;
        skills[25] = NewSkill<YingYangSkill>(player, "YingYangSkill", 10f, s => {
            s.sword = sword; s.player = samurai; s.playerAnimator = playerAnimator;
            s.hitAnim = SkillEffect("Hit", s.gameObject);
            s.blinkAnim = SkillEffect("Blink", s.gameObject, 0.5f);
        }).gameObject;
        skills[27] = NewSkill<HattoriSkill>(player, "HattoriSkill", 10f, s => {
            s.sword = sword; s.player = samurai; s.playerAnimator = playerAnimator;
            s.trajectory = hanzoTrail; s.guide = hanzoGuide;
            s.hitAnim = SkillEffect("Hit", s.gameObject);
            s.blinkAnim = SkillEffect("Blink", s.gameObject, 0.5f);
        }, new EventDelegate(hideSheild, "deactivate")).gameObject;
        skills[28] = NewSkill<LightningSamuraiSkill>(player, "LightningSamuraiSkill", 20f, s => {
            s.sword = sword; s.playerAnimator = playerAnimator; s.playerTrans = player.transform;
            s.lightningBall = SkillEffect("LightningBall", s.gameObject, 0.6f);
            s.blink = SkillEffect("Blink", s.gameObject, 0.5f);
            s.nova = SkillEffect("Nova", s.gameObject);
            EndSkillWith(s.nova, 0.8f, new EventDelegate(s, "onAllAnimEnd"));
            HideAfter(s.letter, 1.5f);
        }).gameObject;
    }

    /// <summary>A skill object: its letter, its effect that ends the skill when its animation ends, for a skill that
    /// hits a circle of the given radius on the Collision layer, and the calls made when it fires.</summary>
    static T NewSkill<T>(GameObject player, string name, float radius, Action<T> wire = null, params EventDelegate[] onFire) where T : Skill {
        GameObject go = Kit.Obj(name, player, null, radius > 0 ? LayerMask.NameToLayer("Collision") : 0);
        T skill = go.AddComponent<T>();
        skill.skillDelay = 0.5f;
        skill.sound = typeof(T) == typeof(LightningSamuraiSkill) ? "lightning" : "baldo";
        skill.letter = Kit.Obj(name + "Letter", go);
        skill.letter.AddComponent<TextMesh>().text = name.Replace("Skill", "");
        skill.letter.SetActive(false);
        skill.skill = SkillEffect(name + "Effect", go);
        if (typeof(T) != typeof(LightningSamuraiSkill)) EndSkillWith(skill.skill, 1.2f, new EventDelegate(skill, "endSkill"));
        if (typeof(T) == typeof(Skill)) {
            // The plain skill's effect is the gust that deals the sword's damage to what it reaches.
            skill.skill.layer = LayerMask.NameToLayer("Collision");
            skill.skill.AddComponent<EndWind>().sword = player.GetComponent<Samurai>().sword;
            skill.skill.AddComponent<CircleCollider2D>().radius = 7f;
        }
        if (onFire.Length > 0) go.AddComponent<LifeCycleEventTrigger>().callBacks = onFire;
        if (radius > 0) go.AddComponent<CircleCollider2D>().radius = radius;
        wire?.Invoke(skill);
        go.SetActive(false);
        return skill;
    }

    /// <summary>An effect object, off; with a time, it turns itself off that long after it shows.</summary>
    static GameObject SkillEffect(string name, GameObject parent, float hideAfter = 0f) {
        GameObject go = Kit.Obj(name, parent);
        go.AddComponent<SpriteRenderer>();
        if (hideAfter > 0) HideAfter(go, hideAfter);
        go.SetActive(false);
        return go;
    }

    /// <summary>The effect's animation: length seconds, whose last frame's event runs the calls.</summary>
    static void EndSkillWith(GameObject effect, float length, params EventDelegate[] calls) {
        effect.AddComponent<FunctionExecuter>().functions = calls;
        effect.AddComponent<Animator>().AddState("play", length, null, false,
            new AnimationEvent { time = length, functionName = "execute" });
    }

    /// <summary>A trajectory with its daily and skill looks.</summary>
    static T SkillTrajectory<T>(string name, GameObject player) where T : HattoriTrajectory {
        T trajectory = Kit.Add<T>(name, player);
        trajectory.daily = Kit.Obj("Daily", trajectory.gameObject);
        trajectory.skill = Kit.Obj("Skill", trajectory.gameObject);
        return trajectory;
    }
}
