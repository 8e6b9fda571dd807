/*
 * Runs the lobby. Start picks background music from the stored mode, may schedule a rate dialog,
 * and shows cross-promotion ads when noAds is 0. Button handlers switch scenes, open pages and
 * show leaderboards or achievements. Both async scene starts share a one-shot flag and a
 * one-second delay after the fade.
 */
using UnityEngine;
using System.Collections;

public class lobbyEventHandler : MonoBehaviour
{
	public DialogManager rateDialog;
	public SceneAnimationManager sceneAnim;
	public AudioClip[] bgms;

	bool canStartScene = true;

	void Start()
	{
		// Mode 0 uses bgms[0] and any other value uses bgms[1], so the array needs at least two
		// clips.
		if (PrefManager.instance.getIntValue("mode").Equals(0))
		{
			SoundManager.instance.setBgm(bgms[0]);
		}
		else
		{
			SoundManager.instance.setBgm(bgms[1]);
		}
		SoundManager.instance.playBgm();

		// Only a stored 4 triggers the dialog. The value becomes 5 here, then 1 when the dialog
		// opens 0.3 s later, so the dialog shows once each time the value reaches 4.
		if (PrefManager.instance.getIntValue("didRate").Equals(4))
		{
			Invoke("showRateDialog", 0.3f);
			PrefManager.instance.setIntValue("didRate", 5);
		}

		// cross promote...
		if(PrefManager.instance.getIntValue("noAds").Equals(0))
		{
			Percent.CrossPromotion.showAds();
		}
	}

	/// <summary>
	/// Rereads the stored mode and restarts the music with the same choice Start makes.
	/// </summary>
	public void onChangeMode()
	{
		SoundManager.instance.stopBgm();
		if (PrefManager.instance.getIntValue("mode").Equals(0))
		{
			SoundManager.instance.setBgm(bgms[0]);
		}
		else
		{
			SoundManager.instance.setBgm(bgms[1]);
		}
		SoundManager.instance.playBgm();
	}

	void showRateDialog()
	{
		rateDialog.show();
		PrefManager.instance.setIntValue("didRate", 1);
	}

	public void goInGameScene()
	{
		if (canStartScene)
		{
			// The flag is cleared on the first request and never reset here, so only one of the
			// in-game or boss-mode loads can start; later taps do nothing.
			canStartScene = false;
			if (sceneAnim != null)
				sceneAnim.fadeOutScene();
			// Loading begins one second after the fade starts.
			Invoke("startLoadIngameCoroutine", 1.0f);
		}
	}

	void startLoadIngameCoroutine()
	{
		StartCoroutine(loadIngameAsync());
	}

	IEnumerator loadIngameAsync()
	{
		AsyncOperation async = Application.LoadLevelAsync("InGame");

		// Polls once per frame until the load reports done.
		while (!async.isDone)
		{
			yield return null;
		}

		async.allowSceneActivation = true;
	}

	public void goCharacterChange()
	{
		// These loads are synchronous and do not check canStartScene.
		Application.LoadLevel("VerticalScroll");
	}

	public void goMagicChange()
	{
		Application.LoadLevel("SelectMultiItem");
	}

	public void goFacebook()
	{
		// Opens a fixed page in the browser, the same one the Seltenex Facebook handler opens.
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}

	public void goYoutube()
	{
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}

	public void showRank()
	{
		SocialPlatformManager.Instance.ShowLeaderBoard("all");
	}

	public void showAchievement()
	{
		SocialPlatformManager.Instance.ShowAchivements();
	}

	public void goBossModeScene()
	{
		if (canStartScene)
		{
			canStartScene = false;
			if (sceneAnim != null)
				sceneAnim.fadeOutScene();
			// Uses the same one-shot flag and delay as goInGameScene but loads bossMode.
			Invoke("startLoadBossModeCoroutine", 1.0f);
		}
	}

	void startLoadBossModeCoroutine()
	{
		StartCoroutine(loadBossModeAsync());
	}

	IEnumerator loadBossModeAsync()
	{
		AsyncOperation async = Application.LoadLevelAsync("bossMode");

		while (!async.isDone)
		{
			yield return null;
		}

		async.allowSceneActivation = true;
	}
}
