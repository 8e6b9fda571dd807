/// <summary>
/// Called when an object reaches the map boundary; a SwordAura then deactivates itself.
/// </summary>
public interface IBoundaryTouchable {
	void onTouchBoundary();
}
