// Stands in for SocialPlatformManager, the leaderboard and achievement service (Google Play Games):
// prints one "[social] ..." line per call and keeps the achievement progress of this run in memory.
// A MonoBehaviour as in the game; Instance is the one the start scene made, or one made on first
// use and kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SocialPlatformManager : MonoBehaviour {
	static SocialPlatformManager instance;

	Dictionary<int, double> achievementProgress = new Dictionary<int, double>();

	public static SocialPlatformManager Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("SocialPlatformManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SocialPlatformManager>();
			}
			return instance;
		}
	}

	void Awake() {
		instance = this;
	}

	public void ShowLeaderBoard(string leaderBoardName) {
		Console.WriteLine("[social] leaderboard " + leaderBoardName);
	}

	public void ShowAchivements() {
		Console.WriteLine("[social] achievements");
	}

	public void ReportLeaderBoardScore(string leaderBoardName, long score) {
		Console.WriteLine("[social] score " + leaderBoardName + ": " + score);
	}

	public void ReportAchievementProgress(int index, double progress) {
		achievementProgress[index] = progress;
		Console.WriteLine("[social] achievement " + index + ": " + progress);
	}

	/// <summary>
	/// Reports value only when it is above the progress already reported for the achievement.
	/// </summary>
	public void checkIfLowerThanCurrentAcheivementValueThenReport(int index, float value) {
		double current;
		if (achievementProgress.TryGetValue(index, out current) && current >= value) {
			Console.WriteLine("[social] achievement " + index + ": kept " + current);
			return;
		}
		ReportAchievementProgress(index, value);
	}
}
