/*
 * Runs the endless-mode result screen. On Start it pays coins based on how much of the boss's
 * health was cleared, records and reports the best hit percentage, and shows either the gacha
 * content (boss killed) or the plain result with an interstitial ad. A random 2–4× multiplier is
 * rolled for an optional rewarded video, and watching it pays the extra coins on top of the base
 * reward. All values come from the InfiniteBossStatus in the scene and from PrefManager.
 */
using UnityEngine;

public class InfiniteResultEventHandler : CommonResultEventHandler
{
    public UILabel getRandomMultiplyCoin;
    public UILabel getRandomMultiplyCoinBallon;
    public UILabel hitPercentLabel;
    public UILabel topHitPercentLabel;

    public UILabel earnCoin;
    public UILabel rewardLabel;
    public GameObject textBaloon;
    public GameObject gachaContent;
    public GameObject resultContent;
    public UIButton nextStageButton;
    public GameObject credit;

    bool levelUpChallengeStage;
    public InfiniteBossStatus status;

    long rewardCoin;
    int randomCoinMultiplyValue = 1;
    int maxStage = 100;
    const int MIN_MULTIPLY_COIN = 2;
    const int MAX_MULTIPLY_COIN = 4;

    const string PREFIX_GET = "Get";
    const string PREFIX_X = "x";

    protected override void Start()
    {
        if (!C_AD.instance.isNoAds())
        {
            C_AD.instance.HideBanner();
        }
        int didRate = PrefManager.instance.getIntValue("didRate");
        // Counts result-screen visits under the didRate key.
        PrefManager.instance.setIntValue("didRate", didRate + 1);

        SoundManager.instance.stopBgm();
        setCoin();
        // The new score and the stored top are both rounded to two decimals before comparing, so
        // an equal score also rewrites the stored value.
        float hitPercentage = (float)System.Math.Round(status.getHitPercentage(), 2);

        float topScore = (float)System.Math.Round(PrefManager.instance.getFloatValue("topInfiniteScore"), 2);
        if (hitPercentage >= topScore)
        {
            topScore = hitPercentage;
            PrefManager.instance.setFloatValue("topInfiniteScore", hitPercentage);
        }

        topHitPercentLabel.text = topScore.ToString("N2") + "%";
        hitPercentLabel.text = hitPercentage.ToString("N2") + "%";

        reportAchievement();
        onReportScore();
        logStageCompleteToGA();

        // isItemGet is set by the boss's rewardItem on death.
        if (StageResult.isItemGet)
        {
            SoundManager.instance.playEffect("win", false, false);
            gachaContent.SetActive(true);
            resultContent.SetActive(false);
        }
        else
        {
            SoundManager.instance.playEffect("gameOver", false, false);
            gachaContent.SetActive(false);
            resultContent.SetActive(true);
            

            C_AD.instance.ShowInterstitialAd();
            credit.SetActive(true);
        }

    }

    void setCoin()
    {
        bool isDoubleCoin = PrefManager.instance.getIntValue("doubleCoin").Equals(1);
        long multiplier = 1;
        if (isDoubleCoin)
        {
            multiplier = 2;
        }
        // Coins scale with cleared health, the phase reached and the double-coin flag. Ratio 0.5
        // in phase 2 without doubling gives 0.5 × 2 / 0.0002 = 5000 coins, which are added to the
        // saved total at once.
        float ratio = status.clearRatio();
        float multipliedRatio = ratio * multiplier;
        float multipliedCoin = multipliedRatio * LevelDesign.currentPhase;
        rewardCoin = (long)(multipliedCoin / 0.0002f);

        earnCoin.text = "+" + rewardCoin;
        PrefManager.instance.addLongValue("coin", rewardCoin);

        setRandomCoinValue();

        // Replaces the text written by setRandomCoinValue with the bonus a rewarded video would
        // add; 5000 coins at ×3 shows + 10000.
        getRandomMultiplyCoin.text = "+ " + (rewardCoin * randomCoinMultiplyValue - rewardCoin);
        getRandomMultiplyCoinBallon.text = "x" + randomCoinMultiplyValue;
    }

    void logStageCompleteToGA()
    {
        float topScore = PrefManager.instance.getFloatValue("topInfiniteScore");
        GAManager.Instance.analytics.LogEvent("Infinit", "Complete", "infinite " + topScore.ToString("N2") + "%",1);
    }

    protected override void onReportScore()
    {
        float topScore = PrefManager.instance.getFloatValue("topInfiniteScore");
        Debug.Log("leader topScore " + topScore);
        // The leaderboard takes a long, so the percentage is scaled by 100; 55.50 % reports 5550.
        SocialPlatformManager.Instance.ReportLeaderBoardScore("boss raid", (long)(topScore * 100));
    }

    protected override void reportAchievement()
    {
        float topScore = PrefManager.instance.getFloatValue("topInfiniteScore");
        // Achievement 9 is checked against the stored best score.
        SocialPlatformManager.Instance.checkIfLowerThanCurrentAcheivementValueThenReport(9, topScore);
    }

    void setRandomCoinValue()
    {
        // Weights for multipliers 2, 3 and 4 are 85/10/5 normally, 40/40/20 up to stage 10, and
        // 45/45/10 up to stage 20.
        float[] weightList = { 85, 10, 5 };
        int currStage = PrefManager.instance.getIntValue("currStage");
        if (currStage <= 10)
        {
            weightList[0] = 40;
            weightList[1] = 40;
            weightList[2] = 20;
        }
        else if (currStage <= 20)
        {
            weightList[0] = 45;
            weightList[1] = 45;
            weightList[2] = 10;
        }

        int[] randomValueList = { 2, 3, 4 };
        // TanUtil.indexOfGacha picks an index from the weights, and that index selects the
        // multiplier.
        randomCoinMultiplyValue = randomValueList[TanUtil.indexOfGacha(weightList)];
        getRandomMultiplyCoin.text = "Get x" + randomCoinMultiplyValue;
    }

    public override void onRewardAfterSeeingADS()
    {
        base.onRewardAfterSeeingADS();
        // Pays only the extra part, since setCoin already added the base reward.
        long value = (rewardCoin * randomCoinMultiplyValue - rewardCoin);
        rewardLabel.text = "+" + value;
        PrefManager.instance.addLongValue("coin", value);
    }

    protected override void playRewardAnim()
    {
        long value = (rewardCoin * randomCoinMultiplyValue - rewardCoin);
        rewardLabel.text = value.ToString();
        rewardAnim.SetActive(true);
        SoundManager.instance.playEffect("rewardCoin", false, false);
        Invoke("deactivateRewardAnim", 2.0f);
    }

    void deactivateRewardAnim()
    {
        rewardAnim.SetActive(false);
    }

    public override void showRewardAd()
    {
        // didSeeAds limits the rewarded video to once per result screen, and the button is
        // disabled before the video starts.
        if (!didSeeAds)
        {
            TanUtil.setUIButtonDisable(adsButton);
            textBaloon.SetActive(false);
            C_AD.instance.ShowRewardedVideo(new EventDelegate(this, "onRewardAfterSeeingADS"));
            SoundManager.instance.stopBgm();
            didSeeAds = true;
        }
    }

    public override void goHome()
    {
        int currStage = PrefManager.instance.getIntValue("currStage");
        int challengeStage = PrefManager.instance.getIntValue("challengeStage");
        // When levelUpChallengeStage is set, the saved current stage becomes the challenge stage
        // before the lobby loads.
        if (levelUpChallengeStage)
        {
            PrefManager.instance.setIntValue("currStage", challengeStage);

        }
        GameManager.instance.onGameSceneChange();
        Application.LoadLevel("lobby");
    }

    public override void showRank()
    {
        SocialPlatformManager.Instance.ShowLeaderBoard("boss raid");
    }
}
