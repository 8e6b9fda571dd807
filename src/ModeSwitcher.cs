/*
 * Keeps the game mode in a static field shared by every instance. It is loaded from the "mode"
 * pref at start and toggled between STAGE and INFINITE on request, and each change writes the pref
 * and fires onChangeMode.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 게임모드 전환 함
/// 모드가 바뀌면 모드를 바인드하고 관련 이벤트를 트리거
/// </summary>
public class ModeSwitcher : MonoBehaviour {

	public static GameMode gameMode;
	public UnityEvent onChangeMode;

	void Start()
	{
		bindMode();
	}

	void bindMode()
    {
        // Any stored value other than FALSE, including -1 for an unknown key, maps to INFINITE.
        gameMode =  (PrefManager.instance.getIntValue("mode") == PrefManager.FALSE ? GameMode.STAGE : GameMode.INFINITE);
	    onChangeMode.Invoke();
	}

	public void switchMode()
	{
		GameMode mode = GameMode.STAGE;

		if (gameMode == GameMode.STAGE)
		{
			mode = GameMode.INFINITE;
		}
		else
		{
			mode = GameMode.STAGE;
		}

		gameMode = mode;

        PrefManager.instance.setIntValue("mode", mode == GameMode.STAGE ? PrefManager.FALSE : PrefManager.TRUE);

		onChangeMode.Invoke();
	}
}
