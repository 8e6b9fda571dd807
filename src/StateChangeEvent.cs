/// <summary>
/// Two state changes named after Unity's OnEnable and OnDisable, valued 0 and 1.
/// </summary>
public enum StateChangeEvent {
	OnEnable,
	OnDisable
}
