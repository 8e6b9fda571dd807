/// <summary>
/// Four lifecycle events, numbered 0 to 3 in their declared order.
/// </summary>
public enum LifeCycleEvent {
	ENABLE,
	DISABLE,
	SOFT_CLOSE,
	BROUGHT_UP
}
