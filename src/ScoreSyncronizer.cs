/*
 * Writes the stored bestScore value into the bestScore label whenever syncBestScore is called.
 */
using UnityEngine;

public class ScoreSyncronizer : MonoBehaviour 
{
	public UILabel bestScore;
	public TimeTicker syncTicker;

	public void syncBestScore()
	{
		bestScore.text = string.Empty + PrefManager.instance.getLongValue("bestScore");
	}
}
