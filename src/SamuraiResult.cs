/// <summary>
/// The stage's scores: "coin", which each killed enemy pays (EnemyBase.rewardItem), and "kill",
/// one for each such payment.
/// </summary>
public class SamuraiResult : ResultCollector {

	public override void onEarnScore (string scoreID, long score) {
		if (scoreID.Equals ("coin")) {
			earnScore (GlobalConstants.RESULT_KILL, 1);
		}
	}
}
