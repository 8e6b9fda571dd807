/// <summary>
/// NORMAL and STAGE are fixed at 0 and 1 because GameManager indexes its bgm array by them.
/// </summary>
public enum GameMode {
	NORMAL = 0,
	STAGE = 1,
	INFINITE
}
