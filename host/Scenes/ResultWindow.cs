// The stage result window (window 3 of the InGame scene): CommonResultEventHandler with its labels,
// contents and buttons; coins fly to the coin label after the rewarded video (RewardSomething) and
// particles burst when the gacha content opens (RandomParticleMaker). Starts inactive.
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Takes the stage table's length. The handler's challenge-stage raise and its next-stage
    /// button then stop at the last stage in the table instead of at the handler's default of 100.
    /// </summary>
    static GameObject BuildResultWindow(GameObject parent) {
        GameObject window = Kit.Obj("ResultWindow", parent);
        CommonResultEventHandler handler = window.AddComponent<CommonResultEventHandler>();
        handler.maxStage = StageTable().Length;
        handler.earnCoin = Kit.Label("EarnCoin", window);

        handler.resultContent = Kit.Obj("ResultContent", window);
        Kit.Label("ResultTitle", handler.resultContent, "result");
        handler.gachaContent = Kit.Obj("GachaContent", window);
        Kit.Label("GachaTitle", handler.gachaContent, "gacha item");
        // Hidden at build. The handler's Start shows either this or the result content, depending
        // on StageResult.isItemGet.
        handler.gachaContent.SetActive(false);
        // Ten particles, each switching itself off after one second. The pool's tag must equal
        // poolTagName below, because that tag is the only link RandomParticleMaker gets to this
        // pool.
        Kit.Pool("ResultParticlePool", window, 10, () => {
            GameObject p = Kit.Obj("ResultParticle");
            p.AddComponent<SelfDeactivater>().after = 1f;
            return p;
        }).gameObject.tag = "ResultParticlePool";
        RandomParticleMaker particles = handler.gachaContent.AddComponent<RandomParticleMaker>();
        particles.poolTagName = "ResultParticlePool";
        particles.isUI = true;
        particles.uiRootTransform = window.transform;
        // Each burst has 5 to 10 particles, placed within -300..300 on each axis under the
        // window's transform.
        particles.minX = -300; particles.maxX = 300; particles.minY = -300; particles.maxY = 300;
        particles.minParticleNum = 5; particles.maxParticleNum = 10;
        TweenScale gachaOpen = handler.gachaContent.AddComponent<TweenScale>();
        gachaOpen.duration = 0.3f;
        // The method is named by a string, so draw must keep that name. The burst follows each end
        // of the 0.3 s opening scale.
        gachaOpen.onFinished.Add(new EventDelegate(particles, "draw"));

        handler.nextStageButton = Kit.Button("NextStage", window, handler.goNextStage);
        handler.adsButton = Kit.Button("RewardVideo", window, handler.showRewardAd);
        Kit.Button("Home", window, handler.goHome);
        Kit.Button("Rank", window, handler.showRank);

        handler.rewardAnim = Kit.Obj("RewardAnim", window);
        handler.rewardLabel = Kit.Label("RewardCoin", handler.rewardAnim);
        RewardSomething reward = handler.rewardAnim.AddComponent<RewardSomething>();
        reward.minSomethingNum = 5;
        reward.maxSomethingNum = 8;
        // The 5 to 8 coins fly to the EarnCoin label.
        reward.moveTargetUITrans = handler.earnCoin.transform;
        reward.rewardPool = Kit.Pool("RewardCoinPool", window, 8, () => {
            GameObject coin = Kit.Obj("RewardCoinFly");
            coin.AddComponent<Move>().onlyRunGameIdle = false;
            coin.AddComponent<SelfDeactivater>().after = 1f;
            return coin;
        });
        TweenScale rewardPop = handler.rewardAnim.AddComponent<TweenScale>();
        rewardPop.duration = 0.3f;
        // The coin flight starts only after the pop tween ends, again tied to the method by its
        // name.
        rewardPop.onFinished.Add(new EventDelegate(reward, "playRewardAnimation"));
        // Stays hidden until the handler's playRewardAnim turns it on after the video reward; the
        // handler turns it off two seconds later.
        handler.rewardAnim.SetActive(false);

        window.SetActive(false);
        return window;
    }
}
