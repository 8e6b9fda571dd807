/*
 * Drives three UITweener fades: a scene fade-in at start, a scene fade-out, and a tab fade. Each
 * play shows the tweener's object, rewinds it and plays it forward. The on...End methods hide the
 * fade-in and tab objects or show loading, and nothing in this class calls them.
 */
using UnityEngine;

public class SceneAnimationManager : MonoBehaviour {

	public UITweener fadeIn;
	public UITweener fadeOut;
	public GameObject loading;
	public UITweener fadeTab;

	void Start()
	{
		fadeInScene();
	}

	public void fadeInScene()
	{
		fadeIn.gameObject.SetActive(true);
		fadeIn.ResetToBeginning();
		fadeIn.PlayForward();
	}

	public void onFadeInEnd()
	{
		fadeIn.gameObject.SetActive(false);
	}

	public void fadeOutScene()
	{
		fadeOut.gameObject.SetActive(true);
		fadeOut.ResetToBeginning();
		fadeOut.PlayForward();
	}

	public void onFadeOutEnd()
	{
		loading.SetActive(true);
	}

	public void fadeInTab()
	{
		fadeTab.gameObject.SetActive(true);
		fadeTab.ResetToBeginning();
		fadeTab.PlayForward();
	}

	public void onfadeInTabEnd()
	{
		fadeTab.gameObject.SetActive(false);
	}
}
