/*
 * Directs the boss's phase transitions. changePhase sets the phase label, the colors and
 * LevelDesign.currentPhase, which gates the boss's lightning and scales coin rewards. It then
 * plays a cinematic: phase 1 pans the camera to the boss, roars and pans back, while phases 2 and
 * 3 roar in place. Each ends in onDescriptionEnd, which turns the touch pad UI off and hands the
 * camera to the player tracker. The boss starts phase 1 from its Start, and PhaseTrigger calls the
 * later phases as health falls.
 */
using UnityEngine;

public class PhaseDescriptor : MonoBehaviour
{
    public InfiniteBossEnemy bossEnemy; 

    public TouchPad touchPad;
    public TweenPosition cameraDirect;
    public TweenPosition returnCameraDirect;
    public UILabel phaseLabel;
    public UILabel desLabel1;
    public UILabel desLabel2;
    public GameObject uiAnim;

    public UISprite healthBarSprite;
    public UILabel healthBarLabel1;
    public UILabel healthBarLabel2;

    public Tracking playerCameraTracker;

    /// <summary>
    /// Phase 1 intro: the camera tween plays after 0.7 s, and onCameraDirectEnd continues with the
    /// roar and the return after a further 2.3 s.
    /// </summary>
    public void onStartStage()
    {
        touchPad.setUiOn();
        Invoke("startCameraDirect", 0.7f);
    }

    void startCameraDirect()
    {
        cameraDirect.ResetToBeginning();
        cameraDirect.PlayForward();
    }

    public void onCameraDirectEnd()
    {
        bossEnemy.playRoarAnim();
        Invoke("onReturnToStart", 2.3f);
    }

    public void playDesUIAnim()
    {
        uiAnim.SetActive(true);
        Invoke("playSound", 0.5f);
    }

    void playSound()
    {
        SoundManager.instance.playEffect("openGacha", false, false);
    }

    public void onDesUIAnimEnd()
    {
        uiAnim.SetActive(false);
        onDescriptionEnd();
    }

    /// <summary>
    /// The description animation and the return pan run together. onDescriptionEnd runs 1.7 s later
    /// and may run again from onDesUIAnimEnd.
    /// </summary>
    public void onReturnToStart()
    {
        playDesUIAnim();

        returnCameraDirect.ResetToBeginning();
        returnCameraDirect.PlayForward();
        Invoke("onDescriptionEnd", 1.7f);
    }

    public void onDescriptionEnd()
    {
        touchPad.setUiOff();
        // Enabling the tracker lets the camera follow the player again after the directed shots.
        playerCameraTracker.enabled = true;
    }

    public void changePhaseUI(int phase)
    {
        switch(phase)
        {
            case 1:
                LevelDesign.currentPhase = 1;
                phaseLabel.text = "1";
                desLabel1.text = LanguageManager.instance.translate("The Dark samurai");
                desLabel2.text = LanguageManager.instance.translate("The Dark samurai");
                // Colors are passed as 0–255 channel values: yellow for phase 1, orange for phase
                // 2 and red for phase 3.
                healthBarSprite.color = TanUtil.getColorBaseFloat(255, 206, 0, 255);
                healthBarLabel1.color = TanUtil.getColorBaseFloat(255, 206, 0, 255);
                healthBarLabel2.color = TanUtil.getColorBaseFloat(255, 206, 0, 255);
                break;
            case 2:
                LevelDesign.currentPhase = 2;
                phaseLabel.text = "2";
                desLabel1.text = LanguageManager.instance.translate("Lightning sword");
                desLabel2.text = LanguageManager.instance.translate("Lightning sword");
                healthBarSprite.color = TanUtil.getColorBaseFloat(234, 122, 0, 255);
                healthBarLabel1.color = TanUtil.getColorBaseFloat(234, 122, 0, 255);
                healthBarLabel2.color = TanUtil.getColorBaseFloat(234, 122, 0, 255);
                break;
            case 3:
                LevelDesign.currentPhase = 3;
                // Phase 3 shows translated text in place of a number, at font size 80.
                phaseLabel.text = LanguageManager.instance.translate("the last");
                phaseLabel.fontSize = 80;
                desLabel1.text = LanguageManager.instance.translate("Berserker");
                desLabel2.text = LanguageManager.instance.translate("Berserker");
                healthBarSprite.color = TanUtil.getColorBaseFloat(198, 20, 20, 255);
                healthBarLabel1.color = TanUtil.getColorBaseFloat(198, 20, 20, 255);
                healthBarLabel2.color = TanUtil.getColorBaseFloat(198, 20, 20, 255);
                break;
        }
    }

    public void changePhase(int phase)
    {
        switch (phase)
        {
            case 1:
                changePhaseUI(1);
                onStartStage();
                break;
            case 2:
                changePhaseUI(2);
                middlePhaseDirect();
                break;
            case 3:
                changePhaseUI(3);
                middlePhaseDirect();
                break;
        }
    }

    void middlePhaseDirect()
    {
        // Phases 2 and 3 roar at once, show the description animation after 2.3 s, then call
        // onDescriptionEnd 1.7 s later.
        touchPad.setUiOn();
        bossEnemy.playRoarAnim();
        Invoke("playUIAnim", 2.3f);
    }

    void playUIAnim()
    {
        playDesUIAnim();
        Invoke("onDescriptionEnd", 1.7f);
    }
}
