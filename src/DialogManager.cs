/*
 * Shows this dialog while pausing the game without the pause window, and hide undoes both.
 * isShowing makes hide do nothing unless show came first, so restoreGame runs once per show.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour {
    private bool isShowing;

	public void show() {
        isShowing = true;

        gameObject.SetActive(true);

        if(GameManager.instance != null) {
            GameManager.instance.pauseGame(true);
        }
	}
	
	public void hide() {
        if (isShowing) {
            if (GameManager.instance != null) {
                GameManager.instance.restoreGame();
            }

            gameObject.SetActive(false);

            isShowing = false;
        }
    }

}
