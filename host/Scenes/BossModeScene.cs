// The bossMode scene (the endless mode's boss raid), built in code from the game's classes: the swordsman of the
// stage scene against InfiniteBossEnemy, its status bar, the phase intros (PhaseDescriptor, PhaseTrigger), the
// lightning skill, the shuriken groups of BossModePattern and the raid's result window (InfiniteResultEventHandler).
using System.Linq;
using EZObjectPools;
using UnityEngine;

public static partial class Scenes {
    /// <summary>Where the raid starts: the player below, the boss above.</summary>
    static readonly Vector3 BossStart = new Vector3(0, 4), PlayerStart = new Vector3(0, -5);

    static void BuildBossMode() {
        EnsureManagers();
        GameObject root = Kit.Obj("BossMode");
        AddToast(root);
        TurnManager turns = Kit.Add<TurnManager>("@TurnManager", root);
        PoolContainer pools = Kit.Add<PoolContainer>("@PoolContainer", root);
        GameObject ui = Kit.Obj("UI", root);

        GameObject player = BuildSamurai(root);
        AddSkills(player);
        player.transform.position = PlayerStart;
        Samurai samurai = player.GetComponent<Samurai>();
        TouchPad touchPad = UnityEngine.Object.FindObjectOfType<TouchPad>();
        Tracking tracking = UnityEngine.Object.FindObjectOfType<Tracking>();
        // The camera stays on the intro until PhaseDescriptor hands it back to the player.
        tracking.enabled = false;
        tracking.transform.position = new Vector3(PlayerStart.x, PlayerStart.y, -10);

        GameManager game = Kit.Add<GameManager>("GameManager", root);
        game.bgm = new[] { new AudioClip { name = "bgm_normal" }, new AudioClip { name = "bgm_stage" } };
        HitDisplayer hits = HitLabel(ui);
        Kit.Pool("SparkMaker", root, 20, () => TimedEffect("Spark", 0.5f)).gameObject.tag = "SparkMaker";

        InfiniteBossStatus status = BossStatus(ui);
        PhaseUI(ui, status, touchPad, tracking);

        GameObject pooled = pools.gameObject;
        RegisteredPool("EnemyGuidePointerPool", pooled, 2, GuidePointerObject);
        RegisteredPool("DamageLabelPool", pooled, 16, DamageLabelObject);
        RegisteredPool("GachaItemPool", pooled, 2, () => ItemObject("GachaItem"));
        RegisteredPool("InfiniteBossSkillPool", pooled, 24, LightningStrike);
        EZObjectPool bossPool = RegisteredPool("InfiniteBossPool", pooled, 1, BossObject);
        samurai.bossEnemy = bossPool.ObjectList[0].GetComponentInChildren<InfiniteBossEnemy>(true);

        PatternGenerator generator = BossPatterns(root, turns, player);
        BossModePattern pattern = Kit.Add<BossModePattern>("BossModePattern", root);
        pattern.generator = generator;
        pattern.turnManager = turns;
        pattern.playerTrans = player.transform;
        // gen runs once a turn: a group every second turn, from turn 1 on.
        pattern.genPerSec = 0.2f;
        pattern.candidatePos = new[] { -8f, 0f, 8f }.SelectMany(x => new[] { -12f, 0f, 12f }.Select(y => new Vector3(x, y))).ToArray();
        turns.subscribers = new[] { Subscriber(hits.onTurnChange), Subscriber(generator.onTurnChanged), Subscriber(pattern.gen) };

        // The raid is the same "stage" whatever the saved stage (EnemyPlacer reads its entry): the
        // boss, which the placer takes from its pool and resets, as it resets StageResult.
        EnemyPlacer placer = Kit.Add<EnemyPlacer>("EnemyPlacer", root);
        placer.poolContainer = pools;
        EnemyPlacer.Stage raid = new EnemyPlacer.Stage {
            enemyPlace = new EnemyPlacer.Placement[0],
            bossPlace = new[] { new EnemyPlacer.Placement { poolName = "InfiniteBossPool", position = BossStart } }
        };
        placer.place = Enumerable.Repeat(raid, 100).ToArray();

        WindowManager windows = Kit.Add<WindowManager>("WindowManager", ui);
        windows.windows = new[] { null, TutorialWindow(ui, game, windows), null, RaidResultWindow(ui, status) };
        windows.windows[1].SetActive(false);
    }

    /// <summary>The boss's health bar and score ("BossStatus"): its skill gauge fills on its own ticker, started when it shows.</summary>
    static InfiniteBossStatus BossStatus(GameObject ui) {
        InfiniteBossStatus status = Kit.Add<InfiniteBossStatus>("BossStatus", ui);
        status.healthBar = Kit.Add<UISlider>("BossHealthBar", status.gameObject);
        status.healthBar.gameObject.AddComponent<UISprite>();
        status.healthLabel = Kit.Label("BossScore", status.gameObject);
        Kit.Label("BossScorePercent", status.gameObject, "%");
        status.topHealthLabel = Kit.Label("TopScore", status.gameObject);
        status.skillBar = Kit.Add<UISlider>("BossSkillBar", status.gameObject);
        TimeTicker ticker = Ticker(status.gameObject, 0.02f, status.onTick);
        status.gameObject.AddComponent<LifeCycleEventTrigger>().callBacks = new[] { new EventDelegate(ticker, "start") };
        return status;
    }

    /// <summary>"PhaseDescriptor": the intro's camera trip to the boss and back, the phase banner (its fade's end is
    /// onDesUIAnimEnd) and PhaseTrigger, which watches the boss's health.</summary>
    static void PhaseUI(GameObject ui, InfiniteBossStatus status, TouchPad touchPad, Tracking tracking) {
        PhaseDescriptor phases = Kit.Add<PhaseDescriptor>("PhaseDescriptor", ui);
        PhaseTrigger trigger = phases.gameObject.AddComponent<PhaseTrigger>();
        trigger.status = status;
        trigger.phaseDescriptor = phases;
        phases.touchPad = touchPad;
        phases.playerCameraTracker = tracking;
        phases.healthBarSprite = status.healthBar.GetComponent<UISprite>();
        phases.healthBarLabel1 = status.healthLabel;
        phases.healthBarLabel2 = status.transform.Find("BossScorePercent").GetComponent<UILabel>();

        GameObject camera = tracking.gameObject;
        Vector3 atPlayer = new Vector3(PlayerStart.x, PlayerStart.y, -10), atBoss = new Vector3(BossStart.x, BossStart.y, -10);
        phases.cameraDirect = CameraTrip(camera, atPlayer, atBoss);
        phases.cameraDirect.onFinished.Add(new EventDelegate(phases, "onCameraDirectEnd"));
        phases.returnCameraDirect = CameraTrip(camera, atBoss, atPlayer);

        phases.uiAnim = Kit.Obj("PhaseBanner", phases.gameObject);
        phases.phaseLabel = Kit.Label("PhaseLabel", phases.uiAnim);
        phases.desLabel1 = Kit.Label("PhaseDes1", phases.uiAnim);
        phases.desLabel2 = Kit.Label("PhaseDes2", phases.uiAnim);
        TweenAlpha fade = phases.uiAnim.AddComponent<TweenAlpha>();
        fade.from = 0f;
        fade.duration = 1.5f;
        fade.onFinished.Add(new EventDelegate(phases, "onDesUIAnimEnd"));
        phases.uiAnim.AddComponent<TweenReseter>().tweens = new UITweener[] { fade };
        phases.uiAnim.SetActive(false);
    }

    static TweenPosition CameraTrip(GameObject camera, Vector3 from, Vector3 to) {
        TweenPosition trip = camera.AddComponent<TweenPosition>();
        trip.worldSpace = true;
        trip.from = from;
        trip.to = to;
        trip.duration = 1f;
        trip.enabled = false;
        return trip;
    }

    /// <summary>The pooled boss: its root carries the Move (so the roar effect beside the boss follows it), the boss
    /// (tag Enemy) its hit fade, ticker, animations and slash (InfiniteBossTrajectory); the dash's guide line and
    /// guide trajectory are placed in the world by the boss.</summary>
    static GameObject BossObject() {
        GameObject root = Kit.Obj("InfiniteBoss");
        Move move = root.AddComponent<Move>();
        GameObject go = Kit.Obj("Boss", root, "Enemy", CollisionLayer);
        go.AddComponent<CircleCollider2D>().radius = 1.2f;
        go.AddComponent<SpriteRenderer>();
        TweenAlpha hitFade = go.AddComponent<TweenAlpha>();
        hitFade.from = 0.4f;
        hitFade.duration = 0.2f;
        hitFade.enabled = false;
        Animator animator = go.AddComponent<Animator>();
        animator.AddState("idle", 1f, null, true);
        animator.AddState("run", 0.5f, null, true);
        animator.AddState("attack", 0.5f, "idle", false, new AnimationEvent { time = 0.5f, functionName = "onAttackAnimEnd" });
        animator.AddState("dead", 1f);
        animator.AddState("roar", 1f, null, true);
        animator.AddState("roar_end", 0.5f, null, false, new AnimationEvent { time = 0.5f, functionName = "playIdleAnim" });

        InfiniteBossEnemy boss = go.AddComponent<InfiniteBossEnemy>();
        boss.isBoss = true;
        boss.normalPointer = Kit.Sprite("pointer");
        boss.bossPointer = Kit.Sprite("boss_pointer");
        boss.move = move;
        Ticker(go, 0.02f, boss.onTick);

        boss.trajectory = Kit.Obj("BossSlash", go, null, CollisionLayer);
        BoxCollider2D slash = boss.trajectory.AddComponent<BoxCollider2D>();
        slash.size = new Vector2(3f, 2f);
        slash.offset = new Vector2(0, 1f);
        boss.trajectory.AddComponent<SpriteRenderer>();
        boss.trajectory.AddComponent<InfiniteBossTrajectory>();
        boss.trajectory.SetActive(false);
        boss.warning = Kit.Obj("BossWarning", go);
        boss.warning.AddComponent<TextMesh>().text = "!";
        boss.warning.SetActive(false);

        boss.guideLine = Kit.Add<LineRenderer>("BossGuideLine", root);
        boss.guideLine.gameObject.SetActive(false);
        boss.guideTrajectory = Kit.Obj("BossGuideTrajectory", root);
        boss.guideTrajectory.AddComponent<SpriteRenderer>();
        boss.guideTrajectory.SetActive(false);

        // The roar: three bolts one after another, turned as the boss is, gone after 2 s.
        boss.roarEffect = Kit.Obj("RoarEffect", root);
        boss.roarEffect.AddComponent<CopyBossRotation>().targetTrans = go.transform;
        RoarLightning roar = boss.roarEffect.AddComponent<RoarLightning>();
        roar.lightning1 = Bolt("RoarBolt1", boss.roarEffect, false);
        roar.lightning2 = Bolt("RoarBolt2", boss.roarEffect, false);
        roar.lightning3 = Bolt("RoarBolt3", boss.roarEffect, false);
        HideAfter(boss.roarEffect, 2f);
        boss.roarEffect.SetActive(false);
        return root;
    }

    /// <summary>A lightning bolt (InfiniteBossLightningSkill): it flashes in, its spawn animation's end fades it out.</summary>
    static GameObject Bolt(string name, GameObject parent, bool shake) {
        GameObject go = Kit.Obj(name, parent);
        go.AddComponent<SpriteRenderer>();
        InfiniteBossLightningSkill bolt = go.AddComponent<InfiniteBossLightningSkill>();
        bolt.randomSprites = new[] { Kit.Sprite("bolt_0"), Kit.Sprite("bolt_1"), Kit.Sprite("bolt_2") };
        bolt.shakeCameara = shake;
        bolt.showTween = go.AddComponent<TweenAlpha>();
        bolt.showTween.from = 0f;
        bolt.showTween.duration = 0.1f;
        bolt.showTween.enabled = false;
        bolt.disappearTween = go.AddComponent<TweenAlpha>();
        bolt.disappearTween.to = 0f;
        bolt.disappearTween.duration = 0.3f;
        bolt.disappearTween.enabled = false;
        go.AddComponent<Animator>().AddState("spawn", 0.3f, null, false, new AnimationEvent { time = 0.3f, functionName = "onSpwanAnimEnd" });
        go.SetActive(false);
        return go;
    }

    /// <summary>One strike of the boss's lightning skill: its warning, then its bolt, whose fade's end returns it.</summary>
    static GameObject LightningStrike() {
        GameObject go = Kit.Obj("InfiniteBossSkill");
        go.AddComponent<Rigidbody2D>();
        InfiniteBossLightSkill skill = go.AddComponent<InfiniteBossLightSkill>();
        skill.warning = Kit.Obj("StrikeWarning", go);
        skill.warning.AddComponent<TextMesh>().text = "!";
        skill.warning.SetActive(false);
        skill.effect = Bolt("StrikeBolt", go, true);
        skill.effect.layer = CollisionLayer;
        skill.effect.AddComponent<CircleCollider2D>().radius = 1.5f;
        skill.effect.AddComponent<TextMesh>().text = "bolt";
        skill.effect.GetComponent<InfiniteBossLightningSkill>().disappearTween.onFinished.Add(new EventDelegate(skill, "onEffectEnd"));
        return go;
    }

    /// <summary>The raid's PatternGenerator: groups of shurikens in rings; its pools grow as the stage's do.</summary>
    static PatternGenerator BossPatterns(GameObject root, TurnManager turns, GameObject player) {
        PatternGenerator gen = Kit.Add<PatternGenerator>("PatternGenerator", root);
        gen.turnManager = turns;
        gen.playerTrans = player.transform;
        gen.easyProb = 50;
        gen.normalProb = 35;
        gen.hardProb = 15;
        gen.easyGroupPools = new[] { Kit.Pool("EasyGroupPool", gen.gameObject, 15, () => Group<GroupNormalMonster>(6, MonsterType.NORMAL), true) };
        gen.normalGroupPools = new[] { Kit.Pool("NormalGroupPool", gen.gameObject, 15, () => Group<GroupFastMonster>(8, MonsterType.SPEED), true) };
        gen.hardGroupPools = new[] { Kit.Pool("HardGroupPool", gen.gameObject, 15, () => Group<GroupTankMonster>(4, MonsterType.TRACKING_TANK), true) };
        return gen;
    }

    /// <summary>Window 3: the raid's result (InfiniteResultEventHandler) with its labels, contents and buttons.</summary>
    static GameObject RaidResultWindow(GameObject ui, InfiniteBossStatus status) {
        GameObject window = Kit.Obj("RaidResultWindow", ui);
        InfiniteResultEventHandler handler = window.AddComponent<InfiniteResultEventHandler>();
        handler.status = status;
        handler.hitPercentLabel = Kit.Label("HitPercent", window);
        handler.topHitPercentLabel = Kit.Label("TopHitPercent", window);
        handler.earnCoin = Kit.Label("EarnCoin", window);
        handler.resultContent = Kit.Obj("ResultContent", window);
        Kit.Label("ResultTitle", handler.resultContent, "result");
        handler.credit = Kit.Obj("Credit", handler.resultContent);
        Kit.Label("CreditText", handler.credit, "credit");
        handler.credit.SetActive(false);
        handler.gachaContent = Kit.Obj("GachaContent", window);
        Kit.Label("GachaTitle", handler.gachaContent, "gacha item");

        handler.adsButton = Kit.Button("RewardVideo", window, handler.showRewardAd);
        handler.getRandomMultiplyCoin = Kit.Label("MultiplyCoin", handler.adsButton.gameObject);
        handler.textBaloon = Kit.Obj("TextBaloon", window);
        handler.getRandomMultiplyCoinBallon = Kit.Label("MultiplyBallon", handler.textBaloon);
        Kit.Button("Home", window, handler.goHome);
        Kit.Button("Rank", window, handler.showRank);
        handler.rewardAnim = Kit.Obj("RewardAnim", window);
        handler.rewardLabel = Kit.Label("RewardCoin", handler.rewardAnim);
        handler.rewardAnim.SetActive(false);
        window.SetActive(false);
        return window;
    }
}
