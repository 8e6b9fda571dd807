/*
 * Keeps named running scores, each mirrored into its own UILabels. earnScore and loseScore both
 * add the given amount to the matching entry, resync its labels and then call their hook; getScore
 * reads a total. The virtual hooks, syncLabel and save let subclasses add behavior.
 */
using UnityEngine;
using System;

public class ResultCollector : MonoBehaviour 
{
	[Serializable]
	public struct ScoreData
	{
		public string id;
		public long score;
		public UILabel[] syncLabel;
	}

	public ScoreData[] scores;

	protected virtual void Start()
	{
		for (int i = 0;i<scores.Length;i++) 
		{
			syncLabel(scores[i].syncLabel, scores[i].score, i);
		}
	}

	public void earnScore(string scoreID, long score)
	{
		applyScore (scoreID, score);
		onEarnScore (scoreID, score);
	}

	/// <summary>
	/// Adds the amount exactly as earnScore does; only the hook differs, and onLoseScore gets no
	/// arguments.
	/// </summary>
	public void loseScore(string scoreID, long score)
	{
		applyScore (scoreID, score);
		onLoseScore ();
	}

	private void applyScore(string scoreID, long score)
	{
		int scoreIndex = indexOf (scoreID);
		// An unknown id is logged and ignored, leaving every score unchanged.
		if (scoreIndex.Equals (GlobalConstants.INT_NULL)) 
		{
			Debug.Log ("out of index in score");
			return;
		}
		scores [scoreIndex].score += score;
		syncLabel (scores [scoreIndex].syncLabel, scores [scoreIndex].score, scoreIndex);
	}

	/// <summary>
	/// The base version ignores scoreIndex; it is passed along for overrides.
	/// </summary>
	public virtual void syncLabel(UILabel[] labels, long currentScore, int scoreIndex)
	{
		for (int i = 0;i<labels.Length;i++) 
		{
			labels [i].text = "" + currentScore;
		}
	}

	private int indexOf(string scoreID)
	{
		for (int i = 0;i<scores.Length;i++) 
		{
			// When ids repeat, the first match wins.
			if (scores [i].id.Equals(scoreID)) 
			{
				return i;
			}
		}
		return GlobalConstants.INT_NULL;
	}

	public long getScore(string scoreID)
	{
		if (indexOf (scoreID).Equals (GlobalConstants.INT_NULL))
		{
			Debug.Log ("out of index in score");
			// -1 signals an unknown id, so a real score of -1 cannot be told apart from it.
			return -1;
		}

		return scores [indexOf (scoreID)].score;
	}

	public void reportScoreToLeaderBoard(string scoreID)
	{
	}
	public virtual void onEarnScore(string scoreID, long score)
	{}
	public virtual void onLoseScore()
	{}
	public virtual void save()
	{}
}
