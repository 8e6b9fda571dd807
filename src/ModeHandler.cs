/*
 * On a mode change, fades in the tab and activates stageRoot for STAGE mode or infiniteRoot for
 * any other mode, turning the other one off.
 */
using UnityEngine;

public class ModeHandler : MonoBehaviour {

	public GameObject stageRoot;
	public GameObject infiniteRoot;

	public SceneAnimationManager sceneAnim;

	public void onModeChange(){

		sceneAnim.fadeInTab ();

		if (ModeSwitcher.gameMode.Equals (GameMode.STAGE)) {
			stageRoot.SetActive(true);
			infiniteRoot.SetActive(false);
		} else {
			stageRoot.SetActive(false);
			infiniteRoot.SetActive(true);
		}

	}

}
