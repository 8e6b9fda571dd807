/*
 * Holds the scene's game state and drives pausing, resuming, restarting and ending. Every
 * assignment through GameStatus notifies onGameStateChange; pauseGame saves the state that
 * restoreGame puts back, and both set Time.timeScale. Start picks music by the stored mode and
 * then opens either the tutorial window or the banner.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class EffectAudio {
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [HideInInspector]
    public int playOncePerCount;
}

public class GameManager : MonoBehaviour {
    private GameState gameState;

    /// <summary>
    /// Listeners run on each set of GameStatus, even when the new state equals the old one.
    /// </summary>
    public delegate void OnGameStateChange(GameState state);
    public OnGameStateChange onGameStateChange;

    public static GameManager instance { get; set; }
    public GameState GameStatus {
        get { return gameState; }
        set { gameState = value; if (onGameStateChange != null) { onGameStateChange(gameState); } }
    }

    public bool doingTutorial;
    
    public GameObject dummyEnemy;

    public AudioClip[] bgm;

    public StageDescripter stageDescripter;
    

    public bool isEndGame;

    private GameState previousGameState;
    
    /// <summary>
    /// Only the first GameManager to wake becomes instance; later ones are not reachable through
    /// it.
    /// </summary>
    void Awake() {
        if (instance == null) {
            instance = GetComponent<GameManager>();
        }
    }

    protected virtual void Start() {
        SoundManager.instance.stopBgm();
        // bgm is indexed by the GameMode value, so it needs entries at the positions of both
        // NORMAL and STAGE.
        if (PrefManager.instance.getIntValue("mode").Equals((int)GameMode.NORMAL)) {
            SoundManager.instance.setBgm(bgm[(int)GameMode.NORMAL]);
        }
        else {
            SoundManager.instance.setBgm(bgm[(int)GameMode.STAGE]);
        }

        SoundManager.instance.playBgm();

        if (PrefManager.instance.getIntValue("didTutorial").Equals(0)) {
            WindowManager.instance.show(1);
        }
        else {
            Debug.Log("??");
            C_AD.instance.ShowBanner();

            //DIRTY CODE
            GameMode mode = PrefManager.instance.getIntValue("mode").Equals((int)GameMode.NORMAL) ? GameMode.STAGE : GameMode.NORMAL;
            if (mode.Equals(GameMode.STAGE)) {
                stageDescripter.playAnim();
            }
        }
    }

    public void onHideTutorial() {
        C_AD.instance.ShowBanner();

        //DIRTY CODE
        GameMode mode = PrefManager.instance.getIntValue("mode").Equals((int)GameMode.NORMAL) ? GameMode.STAGE : GameMode.NORMAL;
        if (mode.Equals(GameMode.STAGE)) {
            stageDescripter.playAnim();
        }
    }

    private void ifDidNotDoVisualGuideThenStartGame() {
        // Any value other than 1 counts as not done: the dummy enemy is hidden and the game enters
        // IDLE after 3.5 seconds.
        bool didVisual = ObscuredPrefs.GetInt("didVisualGuide").Equals(1);

        if (!didVisual) {
            dummyEnemy.SetActive(false);
            startGame(3.5f);
        }
    }

    public void startGame(float after = 0f) {
        // Exactly 0 enters IDLE at once; any other delay goes through Invoke, which counts scaled
        // time and so waits while Time.timeScale is 0.
        if (after.Equals(0f)) {
            startGameIdle();
        }
        else {
            Invoke("startGameIdle", after);
        }
    }

    private void startGameIdle() {
        GameStatus = GameState.IDLE;
    }

    public void pauseGame(bool withoutPauseWindow = false) {
        // Calling pauseGame twice before restoreGame saves PAUSE here, and restoreGame then
        // returns to PAUSE.
        previousGameState = gameState;

        GameStatus = GameState.PAUSE;

        Time.timeScale = 0f;

        if (!withoutPauseWindow) {
            WindowManager.instance.show(4);
        }
    }

    public void restartGame(bool isHideAll = true) {
        GameStatus = GameState.IDLE;

        Time.timeScale = 1f;

        if (isHideAll) {
            WindowManager.instance.hideAll();
        }
    }

    public void restoreGame(bool isHideAll = false) {
        GameStatus = previousGameState;

        Time.timeScale = 1f;

        if (isHideAll) {
            WindowManager.instance.hideAll();
        }
    }

    public void endGame() {
        GameStatus = GameState.PAUSE;

        SoundManager.instance.playEffect(GlobalConstants.SOUND_DEAD);

        // Time.timeScale returns to 1 so the delayed window call can fire: 3.3 seconds after a
        // success, 1.9 otherwise.
        Time.timeScale = 1f;

        if (StageResult.isSuccess) {
            Invoke("showProperWindow", 3.3f);
        }
        else {
            Invoke("showProperWindow", 1.9f);
        }

        isEndGame = true;

        //DO NOT save coin
    }

    public void onGameSceneChange() {

    }

    private void showProperWindow() {
        WindowManager.instance.show(3);
    }

    public void continueGame() {
        WindowManager.instance.hideAll();
        
        GameStatus = GameState.IDLE;
    }

    public bool isGameStateIdle() {
        if (gameState.Equals(GameState.IDLE)) {
            return true;
        }

        return false;
    }

    public void onOneMoreChanceRewardVideoEnd() {
        continueGame();
    }

    public void onCoinRewardVidioEnd() {
        CoinManager.instance.addRandomCoin();
    }

    void OnApplicationPause(bool pauseStaus) {
    }
}
