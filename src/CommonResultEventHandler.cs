using UnityEngine;

/// <summary>
/// Stage-mode result window: pays the stage's coins, raises the challenge stage after a win at the
/// top stage, offers the rewarded video and leads to the next stage, home or the leaderboard.
/// </summary>
public class CommonResultEventHandler : MonoBehaviour
{
    public UILabel earnCoin;
    public UILabel rewardLabel;
    public GameObject gachaContent;
    public GameObject resultContent;
    public UIButton nextStageButton;
    public GameObject rewardAnim;
    public UIButton adsButton;

    protected bool didSeeAds;
    bool levelUpChallengeStage;
    public int maxStage = 100;
    // Set by this Start; the boss raid replaces Start and pays its own bonus, so it stays 0 there.
    long rewardCoin;

    protected virtual void Start()
    {
        if (!C_AD.instance.isNoAds())
        {
            C_AD.instance.HideBanner();
        }
        int didRate = PrefManager.instance.getIntValue("didRate");
        PrefManager.instance.setIntValue("didRate", didRate + 1);

        SoundManager.instance.stopBgm();
        setCoin();

        int currStage = PrefManager.instance.getIntValue("currStage");
        int challengeStage = PrefManager.instance.getIntValue("challengeStage");
        // Only a win at the highest stage reached opens the next one.
        if (StageResult.isSuccess && currStage.Equals(challengeStage) && challengeStage < maxStage)
        {
            PrefManager.instance.setIntValue("challengeStage", challengeStage + 1);
            levelUpChallengeStage = true;
        }
        if (!StageResult.isSuccess || currStage >= maxStage)
        {
            TanUtil.setUIButtonDisable(nextStageButton);
        }

        reportAchievement();
        onReportScore();
        logStageCompleteToGA();

        if (StageResult.isItemGet)
        {
            SoundManager.instance.playEffect("win", false, false);
            gachaContent.SetActive(true);
            resultContent.SetActive(false);
            if (currStage.Equals(3))
            {
                PrefManager.instance.setIntValue("isThirdStageGacha", 1);
            }
        }
        else
        {
            SoundManager.instance.playEffect(StageResult.isSuccess ? "win" : "gameOver", false, false);
            gachaContent.SetActive(false);
            resultContent.SetActive(true);
        }

        if (!StageResult.isSuccess)
        {
            C_AD.instance.ShowInterstitialAd();
        }
    }

    void setCoin()
    {
        // The collector's coins already carry the double-coin bonus, added per kill.
        ResultCollector result = GameObject.FindGameObjectWithTag("ResultCollector").GetComponent<ResultCollector>();
        rewardCoin = result.getScore("coin");
        earnCoin.text = "+" + rewardCoin;
        PrefManager.instance.addLongValue("coin", rewardCoin);
    }

    void logStageCompleteToGA()
    {
        int currStage = PrefManager.instance.getIntValue("currStage");
        GAManager.Instance.analytics.LogEvent("Stage", StageResult.isSuccess ? "Complete" : "Fail", "stage " + currStage, 1);
    }

    protected virtual void onReportScore()
    {
        SocialPlatformManager.Instance.ReportLeaderBoardScore("stage", PrefManager.instance.getIntValue("challengeStage"));
    }

    protected virtual void reportAchievement()
    {
        SocialPlatformManager.Instance.checkIfLowerThanCurrentAcheivementValueThenReport(0, PrefManager.instance.getIntValue("challengeStage"));
    }

    protected virtual void playRewardAnim()
    {
        rewardLabel.text = "+" + rewardCoin;
        rewardAnim.SetActive(true);
        SoundManager.instance.playEffect("rewardCoin", false, false);
        Invoke("deactivateRewardAnim", 2.0f);
    }

    void deactivateRewardAnim()
    {
        rewardAnim.SetActive(false);
    }

    /// <summary>
    /// The video pays the stage's coins once more.
    /// </summary>
    public virtual void onRewardAfterSeeingADS()
    {
        PrefManager.instance.addLongValue("coin", rewardCoin);
        playRewardAnim();
    }

    public virtual void showRewardAd()
    {
        if (!didSeeAds)
        {
            TanUtil.setUIButtonDisable(adsButton);
            C_AD.instance.ShowRewardedVideo(new EventDelegate(this, "onRewardAfterSeeingADS"));
            didSeeAds = true;
        }
    }

    public void goNextStage()
    {
        int currStage = PrefManager.instance.getIntValue("currStage");
        PrefManager.instance.setIntValue("currStage", currStage + 1);
        GameManager.instance.onGameSceneChange();
        Application.LoadLevel("InGame");
    }

    public virtual void goHome()
    {
        if (levelUpChallengeStage)
        {
            PrefManager.instance.setIntValue("currStage", PrefManager.instance.getIntValue("challengeStage"));
        }
        // Read by the inventory, which opens the shop on a return from a game.
        PrefManager.instance.setIntValue("isFromInGameScene", 1);
        GameManager.instance.onGameSceneChange();
        Application.LoadLevel("lobby");
    }

    public virtual void showRank()
    {
        SocialPlatformManager.Instance.ShowLeaderBoard("stage");
    }
}
