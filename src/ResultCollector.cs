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

	public void loseScore(string scoreID, long score)
	{
		// Adds score as given, so the caller passes a negative value to lose points.
		applyScore (scoreID, score);
		onLoseScore ();
	}

	private void applyScore(string scoreID, long score)
	{
		int pivot = indexOf (scoreID);
		// An unknown id only logs a message and changes nothing.
		if (pivot.Equals (-1)) 
		{
			Debug.Log ("out of index in score");
			return;
		}
		scores [pivot].score += score;
		syncLabel (scores [pivot].syncLabel, scores [pivot].score, pivot);
	}

	/// <summary>
	/// scoreID here is the array index, not the string id.
	/// </summary>
	public virtual void syncLabel(UILabel[] labels, long currentScore, int scoreID)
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
			if (scores [i].id.Equals(scoreID)) 
			{
				return i;
			}
		}
		return -1;
	}

	public long getScore(string scoreID)
	{
		// Returns -1 for an unknown id, which can't be told apart from a real score of -1.
		if (indexOf (scoreID).Equals (-1))
		{
			Debug.Log ("out of index in score");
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
