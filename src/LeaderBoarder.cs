/*
 * Opens a leaderboard through SocialPlatformManager: the named one in direct mode, or all
 * otherwise. In direct mode an empty name only logs an error and opens nothing.
 */
using UnityEngine;

public class LeaderBoarder : MonoBehaviour {
    public bool isDirectAccess;
    public string directLeaderBoardName;

	public void showLeaderBoard() {
        if (isDirectAccess) {
            if (!string.IsNullOrEmpty(directLeaderBoardName)){
                SocialPlatformManager.Instance.ShowLeaderBoard(directLeaderBoardName);
            }
            else {
                Debug.LogError("Direct LeaderBoard name is NOT set!");
            }
        }
        else {
            SocialPlatformManager.Instance.ShowLeaderBoard("all");
        }
    }
}
