/// <summary>
/// The game's two states; Samurai refuses a dash unless the game is idle.
/// </summary>
public enum GameState {
	IDLE,
	PAUSE
}
