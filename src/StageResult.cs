/// <summary>
/// Outcome of the stage being played: the enemies still alive, whether it was won and whether the
/// gacha item dropped.
/// </summary>
public static class StageResult {
	public static bool isSuccess;
	public static bool isItemGet;
	public static int numOfEnemy;
	public static int numOfBossEnemy;
}
