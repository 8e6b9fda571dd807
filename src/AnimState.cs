/// <summary>
/// Three states, SQUASH, STRETCH and NONE, valued 0, 1 and 2 by declaration order.
/// </summary>
public enum AnimState {
	SQUASH,
	STRETCH,
	NONE
}
