// The InGame scene (stage mode), built in code from the game's classes: the managers of the stage, the swordsman,
// the pools of enemies, shurikens, monster groups and effects, the stage table, the HUD and the windows.
using System;
using System.Linq;
using EZObjectPools;
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes {
    /// <summary>The map's walls: Boundary for what flies out, and what stops the dash (FourWayBoundDetector).</summary>
    public const int WallLayer = 9;
    /// <summary>
    /// Looked up by the layer name "Collision" on each use; the player, sword, enemies, monsters
    /// and hit boxes go on it, while the walls use WallLayer.
    /// </summary>
    static int CollisionLayer { get { return LayerMask.NameToLayer("Collision"); } }

    static void BuildInGame() {
        EnsureManagers();
        GameObject root = Kit.Obj("InGame");
        AddToast(root);
        // Has to exist before BuildSamurai, which finds it with GameObject.Find("@TurnManager").
        TurnManager turns = Kit.Add<TurnManager>("@TurnManager", root);
        // Made before the placer, so its Start (which readies the pools) runs first.
        PoolContainer pools = Kit.Add<PoolContainer>("@PoolContainer", root);
        GameObject ui = Kit.Obj("UI", root);

        // BuildSamurai makes the TouchPad, so the FindObjectOfType below can only come after it.
        GameObject player = BuildSamurai(root);
        AddSkills(player);
        TouchPad touchPad = UnityEngine.Object.FindObjectOfType<TouchPad>();

        GameManager game = Kit.Add<GameManager>("GameManager", root);
        game.bgm = new[] { new AudioClip { name = "bgm_normal" }, new AudioClip { name = "bgm_stage" } };
        game.stageDescripter = StageIntro(ui, touchPad);
        Kit.Add<TimeEffector>("TimeEffector", root);
        // An empty boss sequence; the stage table's bosses come from EnemyPlacer instead.
        Kit.Add<StageManager>("StageManager", root).bossSequence = new StageManager.bossTypeData[0];
        CoinManager coins = Kit.Add<CoinManager>("CoinManager", root);
        coins.minCoin = 50;
        coins.maxCoin = 150;

        // Tagged "ResultCollector"; its two scores, coin and kill, each keep a HUD label in sync,
        // both starting at "0".
        SamuraiResult result = Kit.Add<SamuraiResult>("SamuraiResult", root, "ResultCollector");
        result.scores = new[] {
            new ResultCollector.ScoreData { id = "coin", syncLabel = new[] { Kit.Label("CoinLabel", ui, "0") } },
            new ResultCollector.ScoreData { id = GlobalConstants.RESULT_KILL, syncLabel = new[] { Kit.Label("KillLabel", ui, "0") } }
        };
        HitDisplayer hits = HitLabel(ui);

        // One Sprite of each kind, captured by every enemy factory below, so all pooled enemies
        // share these two objects.
        Sprite pointer = Kit.Sprite("pointer"), bossPointer = Kit.Sprite("boss_pointer");
        GameObject pooled = pools.gameObject;
        // These pools get no grow option, so no Template is made and each holds just the count
        // given, such as 60 normal shurikens or one beast.
        RegisteredPool("EnemyGuidePointerPool", pooled, 8, GuidePointerObject);
        RegisteredPool("DamageLabelPool", pooled, 16, DamageLabelObject);
        RegisteredPool("ItemPool", pooled, 40, () => ItemObject("Coin"));
        RegisteredPool("GachaItemPool", pooled, 2, () => ItemObject("GachaItem"));
        RegisteredPool("NormalShurikenPool", pooled, 60, () => Shuriken<Monster>(MonsterType.NORMAL));
        RegisteredPool("SpeedShurikenPool", pooled, 45, () => Shuriken<FastMonster>(MonsterType.SPEED));
        RegisteredPool("TankShurikenPool", pooled, 45, () => Shuriken<TankMonster>(MonsterType.TANK));
        // Normal, speed and tank enemies are all NormalEnemy, differing only in name and the kind
        // of shuriken they throw; only the pattern boss is made with isBoss true.
        RegisteredPool("NormalEnemyPool", pooled, 2, () => ShootingEnemy<NormalEnemy>("NormalEnemy", MonsterType.NORMAL, false, pointer, bossPointer));
        RegisteredPool("SpeedEnemyPool", pooled, 2, () => ShootingEnemy<NormalEnemy>("SpeedEnemy", MonsterType.SPEED, false, pointer, bossPointer));
        RegisteredPool("TankEnemyPool", pooled, 2, () => ShootingEnemy<NormalEnemy>("TankEnemy", MonsterType.TANK, false, pointer, bossPointer));
        RegisteredPool("PatternEnemyPool", pooled, 2, () => ShootingEnemy<PatternEnemy>("PatternEnemy", MonsterType.SPEED, false, pointer, bossPointer));
        RegisteredPool("PatternBossEnemyPool", pooled, 2, () => ShootingEnemy<PatternBossEnemy>("PatternBossEnemy", MonsterType.TANK, true, pointer, bossPointer));
        RegisteredPool("BombEnemyPool", pooled, 1, () => BombEnemyObject(pointer, bossPointer));
        RegisteredPool("BeastPool", pooled, 1, BeastObject);
        // Not registered in "@PoolContainer"; it is only tagged "SparkMaker".
        Kit.Pool("SparkMaker", root, 20, () => TimedEffect("Spark", 0.5f)).gameObject.tag = "SparkMaker";

        // Two generators on the same turns: the stage's with easy groups of 4 GroupNormalMonster,
        // 8 fast and 4 tanks, and a boss one with 8 GroupMonster, 12 fast and 6 tanks.
        PatternGenerator patterns = Patterns<GroupNormalMonster>("PatternGenerator", root, turns, player, 4, 8, 4);
        PatternGenerator bossPatterns = Patterns<GroupMonster>("BossPatternGenerator", root, turns, player, 8, 12, 6);
        GuideTrajectoryOffer guideTrajectory = Kit.Add<GuideTrajectoryOffer>("GuideTrajectory", root);
        guideTrajectory.sprites = new[] { Kit.Add<SpriteRenderer>("Trail0", guideTrajectory.gameObject), Kit.Add<SpriteRenderer>("Trail1", guideTrajectory.gameObject) };
        // Each subscriber has period 1, so all four are called on every turn.
        turns.subscribers = new[] {
            Subscriber(hits.onTurnChange), Subscriber(patterns.onTurnChanged), Subscriber(bossPatterns.onTurnChanged), Subscriber(guideTrajectory.onTurnChange)
        };

        EnemyPlacer placer = Kit.Add<EnemyPlacer>("EnemyPlacer", root);
        placer.poolContainer = pools;
        placer.place = StageTable();

        UIButton pause = Kit.Add<UIButton>("PauseButton", ui);
        // Call fills pauseGame's first parameter with false.
        pause.onClick.Add(Call(game, "pauseGame", false));
        WindowManager windows = Kit.Add<WindowManager>("WindowManager", ui);
        GameObject pauseWindow = Kit.Obj("PauseWindow", ui);
        Kit.Label("PauseTitle", pauseWindow, "pause");
        // Resume calls restoreGame(false), then turns the pause window off through its Deactivate.
        Kit.Add<UIButton>("ResumeButton", pauseWindow).onClick.AddRange(new[] {
            Call(game, "restoreGame", false), new EventDelegate(pauseWindow.AddComponent<Deactivate>(), "deactivate") });
        // Window slots: 1 the tutorial, 3 the result and 4 pause, with 0 and 2 left null; the boss
        // raid keeps the same slots for its tutorial and result.
        windows.windows = new[] { null, TutorialWindow(ui, game, windows), null, BuildResultWindow(ui), pauseWindow };
        // All non-null windows start hidden; the null slots are skipped.
        foreach (GameObject window in windows.windows) if (window != null) window.SetActive(false);
    }

    /// <summary>The swordsman with what he needs around him: SamuraiStatus and its HUD, his Sword, his walls, the
    /// TouchPad with its guide line and the camera that tracks him. Needs "@TurnManager" made before; his skills
    /// are added apart (AddSkills).</summary>
    static GameObject BuildSamurai(GameObject root) {
        AddSwordItemInfo(root);
        AddWalls(root);
        // Tagged "Player", which Screen lists with its position; its 0.5 body circle is smaller
        // than the sword's 1.2.
        GameObject player = Kit.Obj("Player", root, "Player", CollisionLayer);
        player.AddComponent<CircleCollider2D>().radius = 0.5f;
        Samurai samurai = player.AddComponent<Samurai>();
        // GameObject.Find only finds active objects, so "@TurnManager" has to be active under its
        // root when this runs.
        samurai.turnManager = GameObject.Find("@TurnManager").GetComponent<TurnManager>();
        SpriteRenderer body = Kit.Add<SpriteRenderer>("Body", player);

        GameObject swordObject = Kit.Obj("Sword", player, null, CollisionLayer);
        samurai.sword = swordObject.AddComponent<Sword>();
        swordObject.AddComponent<CircleCollider2D>().radius = 1.2f;

        FourWayBoundDetector detector = player.AddComponent<FourWayBoundDetector>();
        detector.boundOwnerSprite = body;
        detector.boundOwnerTrans = player.transform;
        detector.rayLength = 0.2f;
        // 1 << 9 is 512, a mask of WallLayer alone, so the 0.2-long rays see only the four walls.
        detector.layerMask = 1 << WallLayer;
        samurai.boundDetector = detector;
        samurai.squashAndStretch = player.AddComponent<SquashAndStretch>();
        samurai.squashAndStretch.targetTrans = body.transform;
        samurai.squashAndStretch.animState = AnimState.NONE;

        FootPrintMaker footPrints = Kit.Add<FootPrintMaker>("FootPrintMaker", player);
        footPrints.targetTrans = player.transform;
        // Twelve foot prints, each off after 0.5 s; the ticker calls makeFootPrint every 0.05 s,
        // so one print per tick would keep about ten alive at once.
        footPrints.footPool = Kit.Pool("FootPrintPool", root, 12, () => TimedEffect("FootPrint", 0.5f));
        footPrints.timeTicker = Ticker(footPrints.gameObject, 0.05f, footPrints.makeFootPrint);
        samurai.footPrintMaker = footPrints;

        AnimationCameraShaker winShaker = player.AddComponent<AnimationCameraShaker>();
        winShaker.endWind = Kit.Obj("EndWind", player, null, CollisionLayer);
        EndWind endWind = winShaker.endWind.AddComponent<EndWind>();
        endWind.isEndWind = true;
        endWind.sword = samurai.sword;
        winShaker.endWind.AddComponent<CircleCollider2D>().radius = 6f;
        // The end wind (a 6-radius circle) turns itself off 0.5 s after it shows and starts
        // hidden.
        HideAfter(winShaker.endWind, 0.5f);
        winShaker.endWind.SetActive(false);
        winShaker.winParticle = WinLightning(player);
        samurai.animator = player.AddComponent<Animator>();
        samurai.animator.AddState("anim_player_idle", 1f, null, true);
        samurai.animator.AddState("anim_player_fly", 1f, null, true);
        // The win animation runs 1 s, and its event at 0.4 s calls shakeCamera.
        samurai.animator.AddState("anim_player_win", 1f, null, false, new AnimationEvent { time = 0.4f, functionName = "shakeCamera" });
        samurai.animator.AddState("anim_player_dead", 1f);

        samurai.status = PlayerStatus(player, root, swordObject);
        // Every 0.02 s, 50 calls a second of the status's onTick.
        Ticker(player, 0.02f, samurai.status.onTick);

        Camera camera = Kit.Add<Camera>("Main Camera", root, "MainCamera");
        // An orthographic size of 12 is half the view's height, so 24 units show top to bottom.
        camera.orthographicSize = 12f;
        camera.gameObject.AddComponent<EZCameraShake.CameraShaker>();
        camera.gameObject.AddComponent<Tracking>().target = player.transform;

        TouchPad touchPad = Kit.Add<TouchPad>("TouchPad", root);
        touchPad.samurai = samurai;
        touchPad.guideLine = Kit.Add<LineRender>("GuideLine", root);
        // The guide line draws on the layer named "UI".
        touchPad.guideLine.layerName = "UI";
        return player;
    }

    /// <summary>SamuraiStatus on the player, with its health and skill bars and labels on the HUD.</summary>
    static SamuraiStatus PlayerStatus(GameObject player, GameObject root, GameObject swordObject) {
        SamuraiStatus status = player.AddComponent<SamuraiStatus>();
        GameObject hud = Kit.Obj("PlayerUI", root);
        status.healthBar = Kit.Add<UISlider>("HealthBar", hud);
        // The health bar's alpha tween runs from 0.5 over 0.3 s.
        status.animHealthBar = status.healthBar.gameObject.AddComponent<TweenAlpha>();
        status.animHealthBar.from = 0.5f;
        status.animHealthBar.duration = 0.3f;
        status.healthLabel = Kit.Label("HealthLabel", hud);
        status.skillBar = Kit.Add<UISlider>("SkillBar", hud);
        status.skillBarSprite = status.skillBar.gameObject.AddComponent<UISprite>();
        status.skillChargeEffect = Kit.Obj("SkillChargeEffect", hud);
        status.skillChargeAnim = status.skillChargeEffect.AddComponent<TweenAlpha>();
        status.skillChargeAnim.from = 0f;
        status.skillChargeEffect.SetActive(false);
        status.swordSprite = swordObject.AddComponent<SpriteRenderer>();
        status.skillChargeSwordAnim = swordObject.AddComponent<TweenColor>();
        // The sword's charge colour tween starts off.
        status.skillChargeSwordAnim.enabled = false;
        status.lightning = Kit.Obj("SkillLightning", player);
        status.lightning.AddComponent<SpriteRenderer>();
        TweenAlpha flash = status.lightning.AddComponent<TweenAlpha>();
        flash.from = 0f;
        flash.duration = 0.2f;
        Lightning lightning = status.lightning.AddComponent<Lightning>();
        lightning.sprites = new[] { Kit.Sprite("lightning_0"), Kit.Sprite("lightning_1") };
        // When the 0.2 s flash ends it calls the lightning's onEndAnim; the lightning object
        // starts hidden.
        flash.onFinished.Add(new EventDelegate(lightning, "onEndAnim"));
        status.lightning.SetActive(false);
        return status;
    }

    /// <summary>The sword table of ItemInfo's 32 swords: price in coins (as the inventory's table), health bonus in
    /// percent, skill interval.</summary>
    static SwordItemInfo AddSwordItemInfo(GameObject root) {
        SwordItemInfo info = Kit.Add<SwordItemInfo>("SwordItemInfo", root);
        // Per sword i: price 100 * i if IsCoinSword(i), else 0; health i / 4 in integer division
        // (0 for 0 to 3, 1 for 4 to 7), except 30 for sword 20; interval 0.6 + (i % 4) * 0.2, so
        // sword 3 gets 1.2 and sword 5 gets 0.8.
        info.swords = Enumerable.Range(0, NumOfSwords).Select(i => new SwordItemInfo.SwordInfo {
            price = IsCoinSword(i) ? 100 * i : 0, health = i == 20 ? 30f : i / 4, skillInterval = 0.6f + i % 4 * 0.2f
        }).ToArray();
        return info;
    }

    /// <summary>The four walls around the 26 x 36 map.</summary>
    static void AddWalls(GameObject root) {
        GameObject walls = Kit.Obj("Boundary", root);
        // With a 26 by 36 map, w = 13 and h = 18: the top wall sits at (0, 19), 30 wide and 2
        // high, its inner edge on y = 18; the side walls at x = ±14 are 40 high, and the 30-wide
        // top and bottom walls cover the corners.
        float w = GlobalConstants.WORLD_BOUNDARY_WIDTH / 2f, h = GlobalConstants.WORLD_BOUNDARY_HEIGHT / 2f;
        foreach ((Vector3 at, Vector2 size) in new[] {
            (new Vector3(0, h + 1), new Vector2(2 * w + 4, 2)), (new Vector3(0, -h - 1), new Vector2(2 * w + 4, 2)),
            (new Vector3(w + 1, 0), new Vector2(2, 2 * h + 4)), (new Vector3(-w - 1, 0), new Vector2(2, 2 * h + 4)) }) {
            GameObject wall = Kit.Obj("Wall", walls, null, WallLayer);
            wall.transform.position = at;
            wall.AddComponent<BoxCollider2D>().size = size;
            wall.AddComponent<Boundary>();
        }
    }

    /// <summary>The win's lightning: ten bolts one after another (RandomLightning), off until the win animation.</summary>
    static GameObject WinLightning(GameObject player) {
        GameObject win = Kit.Obj("WinParticle", player);
        win.AddComponent<ParticleSystem>();
        win.AddComponent<MeshRenderer>();
        // Sorting order 20 draws it above the pooled effects, which use 10.
        win.AddComponent<FixParticleOrder>().sortingOrder = 20;
        RandomLightning bolts = win.AddComponent<RandomLightning>();
        // Ten hidden bolts, WinBolt1 to WinBolt10, handed to lightning1 to lightning10 in that
        // order.
        GameObject[] b = Enumerable.Range(1, 10).Select(i => {
            GameObject bolt = Kit.Obj("WinBolt" + i, win);
            bolt.AddComponent<SpriteRenderer>();
            bolt.SetActive(false);
            return bolt;
        }).ToArray();
        bolts.lightning1 = b[0]; bolts.lightning2 = b[1]; bolts.lightning3 = b[2]; bolts.lightning4 = b[3]; bolts.lightning5 = b[4];
        bolts.lightning6 = b[5]; bolts.lightning7 = b[6]; bolts.lightning8 = b[7]; bolts.lightning9 = b[8]; bolts.lightning10 = b[9];
        win.SetActive(false);
        return win;
    }

    /// <summary>The stage intro: its banner (des) and goal (sub) show 0.58 s after playAnim, for 2 s.</summary>
    static StageDescripter StageIntro(GameObject ui, TouchPad touchPad) {
        StageDescripter intro = Kit.Add<StageDescripter>("StageDescripter", ui);
        intro.touchPad = touchPad;
        intro.des = Kit.Obj("StageBanner", intro.gameObject);
        intro.stageLabel = Kit.Label("StageLabel", intro.des);
        intro.stageDesLabel = Kit.Label("StageDesLabel", intro.des);
        // The banner's 2 s "show" animation fires execute at its end, and the FunctionExecuter
        // holds intro.onAnimEnd as its one function.
        intro.des.AddComponent<FunctionExecuter>().functions = new[] { new EventDelegate(intro, "onAnimEnd") };
        intro.des.AddComponent<Animator>().AddState("show", 2f, null, false, new AnimationEvent { time = 2f, functionName = "execute" });
        intro.sub = Kit.Obj("StageGoal", intro.gameObject);
        intro.goalLabel = Kit.Label("GoalLabel", intro.sub);
        intro.goalAnimLabel = Kit.Label("GoalAnimLabel", intro.sub);
        // Banner and goal both start hidden.
        intro.des.SetActive(false);
        intro.sub.SetActive(false);
        return intro;
    }

    /// <summary>The kills of the last turn ("N hit"), shown for 0.8 s after each turn with kills.</summary>
    static HitDisplayer HitLabel(GameObject ui) {
        HitDisplayer hits = Kit.Add<HitDisplayer>("HitLabel", ui, "HitLabel");
        hits.displayGo = Kit.Obj("HitCount", hits.gameObject);
        hits.displayTrans = hits.displayGo.transform;
        hits.sprite = Kit.Add<UISprite>("HitSprite", hits.displayGo);
        hits.label = Kit.Label("HitCountLabel", hits.displayGo);
        hits.labelAnim = hits.displayGo.AddComponent<TweenScale>();
        hits.labelAnim.duration = 0.8f;
        // The 0.8 s scale tween's end calls onAnimEnd; TweenReseter is given the same tween.
        hits.labelAnim.onFinished.Add(new EventDelegate(hits, "onAnimEnd"));
        hits.displayGo.AddComponent<TweenReseter>().tweens = new UITweener[] { hits.labelAnim };
        hits.displayGo.SetActive(false);
        return hits;
    }

    /// <summary>The first game's tutorial: two VisualGuide steps; the last one ends in GameManager.onHideTutorial and
    /// saves didTutorial as 1.</summary>
    static GameObject TutorialWindow(GameObject ui, GameManager game, WindowManager windows) {
        GameObject window = Kit.Obj("TutorialWindow", ui);
        // Two steps with sequence 0 and 1, both shown on awake and both under the pref name
        // "inGameTutorial".
        VisualGuide[] steps = new[] { "Drag to dash: each dash is a turn.", "Kill all the enemies; dodge their shurikens." }.Select((text, i) => {
            VisualGuide step = Kit.Add<VisualGuide>("TutorialStep" + i, window);
            step.sequence = i;
            step.showOnAwake = true;
            step.prefName = "inGameTutorial";
            Kit.Label("TutorialText", step.gameObject, text);
            return step;
        }).ToArray();
        // Next on step 0 finishes that step, then shows step 1.
        Kit.Add<UIButton>("TutorialNext", steps[0].gameObject).onClick.AddRange(new[] {
            new EventDelegate(steps[0], "doneGuide"), new EventDelegate(steps[1], "show") });
        // Finishing step 1 calls GameManager.onHideTutorial.
        steps[1].onDone = new EventDelegate(game, "onHideTutorial");
        // Done finishes step 1, saves didTutorial as 1 through the PrefManager found when the
        // window is built, then hides every window.
        Kit.Add<UIButton>("TutorialDone", steps[1].gameObject).onClick.AddRange(new[] {
            new EventDelegate(steps[1], "doneGuide"), Call(UnityEngine.Object.FindObjectOfType<PrefManager>(), "setIntValue", "didTutorial", 1), new EventDelegate(windows, "hideAll") });
        return window;
    }

    /// <summary>The stage table: stages 1 to 10, bosses on 5 and 10; positions around the player's start (0, 0).</summary>
    static EnemyPlacer.Stage[] StageTable() {
        // Local helpers: P places a pool's object at (x, y); S is a stage of enemies with no
        // bosses; Boss is a stage of bosses only, at the given scale.
        EnemyPlacer.Placement P(string pool, float x, float y) { return new EnemyPlacer.Placement { poolName = pool, position = new Vector2(x, y) }; }
        EnemyPlacer.Stage S(params EnemyPlacer.Placement[] enemies) { return new EnemyPlacer.Stage { enemyPlace = enemies, bossPlace = new EnemyPlacer.Placement[0] }; }
        EnemyPlacer.Stage Boss(float scale, params EnemyPlacer.Placement[] bosses) {
            return new EnemyPlacer.Stage { enemyPlace = new EnemyPlacer.Placement[0], bossPlace = bosses, bossScale = scale };
        }
        // These names have to match the RegisteredPool names in BuildInGame exactly, since
        // placements find their pool by name.
        const string N = "NormalEnemyPool", F = "SpeedEnemyPool", T = "TankEnemyPool", Pt = "PatternEnemyPool", B = "BombEnemyPool";
        const string PB = "PatternBossEnemyPool";
        // Index 0 is stage 1. Stage 9 has six placements, its beast at (0, -16); stage 5 has one
        // pattern boss at scale 1.5, and stage 10 has two at scale 1.2.
        return new[] {
            S(P(N, 0, 6), P(N, 0, -6)),
            S(P(N, -4, 6), P(F, 4, 6), P(N, 0, -7)),
            S(P(N, -5, 5), P(Pt, 5, 5), P(N, 0, -7)),
            S(P(F, -5, 6), P(T, 5, 6), P(B, 0, -8)),
            Boss(1.5f, P(PB, 0, 8)),
            S(P(T, -5, 6), P(Pt, 5, 6), P(N, -5, -6), P(F, 5, -6)),
            S(P(N, -6, 6), P(F, 6, 6), P(B, 0, -8)),
            S(P(Pt, -5, 7), P(Pt, 5, 7), P(T, 0, -7)),
            S(P(N, -6, 6), P(F, 6, 6), P(T, -6, -6), P(Pt, 6, -6), P(B, 0, 10), P("BeastPool", 0, -16)),
            Boss(1.2f, P(PB, -5, 8), P(PB, 5, 8))
        };
    }

    // ---- the pooled things ----

    /// <summary>The arrow at the screen's edge that points at an enemy off screen.</summary>
    static GameObject GuidePointerObject() {
        GuidePointer guide = Kit.Add<GuidePointer>("GuidePointer");
        guide.gameObject.AddComponent<SpriteRenderer>();
        // A padding of 1 on each of the four sides.
        guide.topPadding = guide.bottomPadding = guide.rightPadding = guide.leftPadding = 1f;
        return guide.gameObject;
    }

    /// <summary>A pool that registers itself in "@PoolContainer" under its name.</summary>
    static EZObjectPool RegisteredPool(string name, GameObject container, int count, Func<GameObject> make) {
        EZObjectPool pool = Kit.Pool(name, container, count, make);
        // The Pool component is added after Kit.Pool has filled ObjectList, so the list is
        // complete when it is attached.
        pool.gameObject.AddComponent<Pool>();
        return pool;
    }

    /// <summary>An effect that turns itself off after the given time (sparks, foot prints).</summary>
    static GameObject TimedEffect(string name, float seconds) {
        GameObject go = Kit.Obj(name);
        go.AddComponent<ParticleSystem>();
        go.AddComponent<MeshRenderer>();
        // Sorting order 10, under the win lightning's 20; SelfDeactivater turns the effect off
        // after the given seconds.
        go.AddComponent<FixParticleOrder>().sortingOrder = 10;
        go.AddComponent<SelfDeactivater>().after = seconds;
        return go;
    }

    static GameObject DamageLabelObject() {
        GameObject go = Kit.Obj("DamageLabel");
        go.AddComponent<TextMesh>();
        go.AddComponent<MeshRenderer>();
        TweenPosition rise = go.AddComponent<TweenPosition>();
        rise.worldSpace = true;
        // The rise takes 0.5 s, and the label turns itself off at 0.6 s, after the rise has ended.
        rise.duration = 0.5f;
        go.AddComponent<TweenReseter>().tweens = new UITweener[] { rise };
        DamageLabel label = go.AddComponent<DamageLabel>();
        label.defaultColor = Color.white;
        label.defaultFontSize = 40;
        // One pivot, at ChangeValue 500, with gold colour and size 56 in place of the default
        // white and 40.
        label.pivots = new[] { new DamageLabel.Pivot { ChangeValue = 500, color = new Color(1f, 0.8f, 0f), fontSize = 56 } };
        label.deltaPos = new Vector3(0, 1f, 0);
        go.AddComponent<SelfDeactivater>().after = 0.6f;
        return go;
    }

    /// <summary>A dropped item: it pops out (genTween up, genTween2 aside), then fades out and turns itself off.</summary>
    static GameObject ItemObject(string name) {
        GameObject go = Kit.Obj(name);
        Item item = go.AddComponent<Item>();
        GameObject look = Kit.Obj("Look", go);
        look.AddComponent<SpriteRenderer>();
        // genTween moves the Look child in local space for 0.25 s; genTween2 moves the whole item
        // in world space for 0.5 s and calls onGenAnimEnd at its end.
        item.genTween = look.AddComponent<TweenPosition>();
        item.genTween.duration = 0.25f;
        item.genTween2 = go.AddComponent<TweenPosition>();
        item.genTween2.worldSpace = true;
        item.genTween2.duration = 0.5f;
        item.genTween2.onFinished.Add(new EventDelegate(item, "onGenAnimEnd"));
        TweenAlpha fade = look.AddComponent<TweenAlpha>();
        fade.from = 1f;
        fade.to = 0f;
        // The fade from 1 to 0 starts off, and its end calls onDisappearAnimEnd.
        fade.enabled = false;
        fade.onFinished.Add(new EventDelegate(item, "onDisappearAnimEnd"));
        item.disappearTween = fade;
        // The reseter covers the two pop tweens but not the fade.
        go.AddComponent<TweenReseter>().tweens = new UITweener[] { item.genTween, item.genTween2 };
        return go;
    }

    /// <summary>A shuriken (Monster, tag Monster) of the given kind: it sets off when its spawn animation ends.</summary>
    static GameObject Shuriken<T>(MonsterType type) where T : Monster {
        // No parent here; Kit.Pool puts each shuriken under its pool.
        GameObject go = MonsterObject<T>("Shuriken", null, type);
        // A 0.1 s spawn animation with its event at 0.05 s, which calls onSpwanEnd.
        go.AddComponent<Animator>().AddState("spawn", 0.1f, null, false, new AnimationEvent { time = 0.05f, functionName = "onSpwanEnd" });
        return go;
    }

    /// <summary>A Monster with its hit box, body, Move and the spinning look (RotateAnim).</summary>
    static GameObject MonsterObject<T>(string name, GameObject parent, MonsterType type) where T : Monster {
        // Tagged "Monster" on the collision layer, with a 0.3 hit circle on the root.
        GameObject go = Kit.Obj(name, parent, "Monster", CollisionLayer);
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Move>();
        GameObject look = Kit.Obj("Look", go);
        // The spin and the sprite sit on the Look child, so the root's collider and Move don't
        // turn with the look.
        look.AddComponent<RotateAnim>();
        T monster = go.AddComponent<T>();
        monster.type = type;
        monster.sprite = look.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>An enemy that the stages place: its pooled root, and under it the enemy (tag Enemy) with its sprite,
    /// hit fade, ticker, bars, warning and animations.</summary>
    static T EnemyObject<T>(string name, bool isBoss, Sprite pointer, Sprite bossPointer, out GameObject root) where T : EnemyBase {
        // The root is what the pool holds; the enemy itself, with its 0.8 hit circle, is the
        // "Enemy" child.
        root = Kit.Obj(name);
        GameObject go = Kit.Obj("Enemy", root, "Enemy", CollisionLayer);
        go.AddComponent<CircleCollider2D>().radius = 0.8f;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<TweenAlpha>().enabled = false;
        T enemy = go.AddComponent<T>();
        enemy.isBoss = isBoss;
        enemy.normalPointer = pointer;
        enemy.bossPointer = bossPointer;
        // The enemy's onTick runs every 0.02 s.
        Ticker(go, 0.02f, enemy.onTick);
        enemy.enemySliders = Kit.Add<EnemySliders>("Sliders", go);
        enemy.enemySliders.healthBar = NewSlider("HealthBar", enemy.enemySliders.gameObject);
        enemy.enemySliders.attackIntervalBar = NewSlider("AttackBar", enemy.enemySliders.gameObject);
        return enemy;
    }

    static GameObject ShootingEnemy<T>(string name, MonsterType shuriken, bool isBoss, Sprite pointer, Sprite bossPointer) where T : EnemyBase {
        T enemy = EnemyObject<T>(name, isBoss, pointer, bossPointer, out GameObject root);
        Animator animator = enemy.gameObject.AddComponent<Animator>();
        animator.AddState("idle", 1f, null, true);
        // After attack the state goes back to idle.
        animator.AddState("attack", 0.5f, "idle");
        animator.AddState("dead", 1f);
        // NormalEnemy also gets a "!" warning child.
        if (enemy is NormalEnemy normal) {
            normal.shurikenType = shuriken;
            normal.warning = Kit.Obj("Warning", enemy.gameObject);
            normal.warning.AddComponent<TextMesh>().text = "!";
        }
        else ((PatternEnemy)(EnemyBase)enemy).shurikenType = shuriken;
        return root;
    }

    /// <summary>The bomb: it runs at the player (Move on its root) and blows up (EnemyTrajectory) when hit.</summary>
    static GameObject BombEnemyObject(Sprite pointer, Sprite bossPointer) {
        BombEnemy bomb = EnemyObject<BombEnemy>("BombEnemy", false, pointer, bossPointer, out GameObject root);
        // Move sits on the root, so the whole pooled object moves, not just the enemy child.
        bomb.move = root.AddComponent<Move>();
        // The explosion is an "EnemyTrajectory"-tagged circle of radius 2.5 that turns itself off
        // 0.5 s after it shows.
        bomb.explosion = Kit.Obj("Explosion", bomb.gameObject, "EnemyTrajectory", CollisionLayer);
        bomb.explosion.AddComponent<CircleCollider2D>().radius = 2.5f;
        bomb.explosion.AddComponent<EnemyTrajectory>();
        bomb.explosion.AddComponent<TextMesh>().text = "BOOM";
        HideAfter(bomb.explosion, 0.5f);
        return root;
    }

    /// <summary>The beast: a big Monster whose hit box (tag Beast) is a child; it starts after its rise (2.8 s).</summary>
    static GameObject BeastObject() {
        GameObject go = Kit.Obj("Beast");
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Move>();
        // The hit box, with the "Beast" tag, is a child; the Beast script and Move are on the
        // root.
        GameObject hitBox = Kit.Obj("BeastHitBox", go, "Beast", CollisionLayer);
        hitBox.AddComponent<CircleCollider2D>().radius = 1.2f;
        GameObject look = Kit.Obj("Look", go);
        look.AddComponent<TweenAlpha>().enabled = false;
        Beast beast = go.AddComponent<Beast>();
        beast.type = MonsterType.TRACKING_TANK;
        beast.sprite = look.AddComponent<SpriteRenderer>();
        beast.enemySliders = Kit.Add<EnemySliders>("Sliders", go);
        beast.enemySliders.healthBar = NewSlider("HealthBar", beast.enemySliders.gameObject);
        beast.enemySliders.attackIntervalBar = NewSlider("AttackBar", beast.enemySliders.gameObject);
        beast.animator = go.AddComponent<Animator>();
        // The 3 s idle fires onSpwanEnd at 2.8 s.
        beast.animator.AddState("beast_idle", 3f, null, false, new AnimationEvent { time = 2.8f, functionName = "onSpwanEnd" });
        beast.animator.AddState("beast_move", 1f, null, true);
        // The 0.6 s attack calls onAttackAnimEnd at its last moment.
        beast.animator.AddState("beast_attack", 0.6f, null, false, new AnimationEvent { time = 0.6f, functionName = "onAttackAnimEnd" });
        beast.animator.AddState("dead", 1f);
        return go;
    }

    static Slider NewSlider(string name, GameObject parent) {
        Slider slider = Kit.Add<Slider>(name, parent);
        slider.foreGround = Kit.Add<SpriteRenderer>("Fore", slider.gameObject);
        slider.backGround = Kit.Add<SpriteRenderer>("Back", slider.gameObject);
        // A fresh UnityEvent, so each slider's event exists from the start.
        slider.onValueChangedEvent = new UnityEvent();
        return slider;
    }

    /// <summary>A PatternGenerator with one pool per difficulty: a ring of straight monsters, a ring of fast ones and
    /// tracking tanks, each group with its warning. A group goes back to its pool only when all its monsters are
    /// killed (MonsterGroup), so the pools grow when all their groups are in use.</summary>
    static PatternGenerator Patterns<TEasy>(string name, GameObject root, TurnManager turns, GameObject player, int easy, int normal, int hard) where TEasy : Monster {
        PatternGenerator gen = Kit.Add<PatternGenerator>(name, root);
        gen.turnManager = turns;
        gen.playerTrans = player.transform;
        // The three chances add up to 100: 60 easy, 30 normal and 10 hard.
        gen.easyProb = 60;
        gen.normalProb = 30;
        gen.hardProb = 10;
        // These pools can grow: 12, 8 and 6 groups to start, each with one more kept as its
        // Template.
        gen.easyGroupPools = new[] { Kit.Pool("EasyGroupPool", gen.gameObject, 12, () => Group<TEasy>(easy, MonsterType.NORMAL), true) };
        gen.normalGroupPools = new[] { Kit.Pool("NormalGroupPool", gen.gameObject, 8, () => Group<GroupFastMonster>(normal, MonsterType.SPEED), true) };
        gen.hardGroupPools = new[] { Kit.Pool("HardGroupPool", gen.gameObject, 6, () => Group<GroupTankMonster>(hard, MonsterType.TRACKING_TANK), true) };
        return gen;
    }

    static GameObject Group<T>(int count, MonsterType type) where T : Monster {
        GameObject go = Kit.Obj("MonsterGroup");
        MonsterGroup group = go.AddComponent<MonsterGroup>();
        group.monsters = Enumerable.Range(0, count).Select(i => {
            GameObject m = MonsterObject<T>("GroupMonster", go, type);
            // Monster i is turned 360 / count * i degrees and placed at its own up vector, one
            // unit out. With count 4 that gives (0,1), (-1,0), (0,-1) and (1,0). The group object
            // is new, unparented and at the origin, so world up equals local here.
            m.transform.localRotation = Quaternion.Euler(0, 0, 360f / count * i);
            m.transform.localPosition = m.transform.up;
            return m;
        }).ToArray();
        // In the same order as monsters, each cast to Monster.
        group.monsterScript = group.monsters.Select(m => (Monster)m.GetComponent<T>()).ToArray();
        GameObject warning = Kit.Obj("GroupWarning", go);
        warning.AddComponent<TextMesh>().text = "!!";
        // The one "!!" warning of the group.
        group.warning = new[] { warning };
        return go;
    }

    // ---- wiring ----

    static TimeTicker Ticker(GameObject go, float interval, params UnityAction[] calls) {
        TimeTicker ticker = go.AddComponent<TimeTicker>();
        ticker.TickInterval = interval;
        // Each call gets its own UnityEvent, and the events fire every TickInterval seconds.
        ticker.onTick = calls.Select(UEvent).ToArray();
        return ticker;
    }

    static UnityEvent UEvent(UnityAction call) {
        UnityEvent e = new UnityEvent();
        e.AddListener(call);
        return e;
    }

    static TurnManager.Subscriber Subscriber(UnityAction call) {
        // Period 1 for every subscriber, which is called on each turn.
        return new TurnManager.Subscriber { period = 1, onTurn = UEvent(call) };
    }

    /// <summary>A call of a method by name with the given values, as the inspector sets it up.</summary>
    static EventDelegate Call(MonoBehaviour target, string method, params object[] values) {
        EventDelegate call = new EventDelegate(target, method);
        // Values go to the method's parameters by position, so setIntValue gets "didTutorial" and
        // 1.
        for (int i = 0; i < values.Length; i++) call.parameters[i].value = values[i];
        return call;
    }

    static void HideAfter(GameObject go, float seconds) {
        // This only sets the delay to sec seconds; it doesn't hide the object, and callers that
        // want it hidden from the start call SetActive(false) themselves.
        Deactivate hide = go.AddComponent<Deactivate>();
        hide.isDeactivateAfterSec = true;
        hide.sec = seconds;
    }
}
