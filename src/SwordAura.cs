using UnityEngine;

/// <summary>
/// A flying slash; it is gone when it reaches the boundary of the map.
/// </summary>
public class SwordAura : MonoBehaviour, IBoundaryTouchable {

	public void onTouchBoundary () {
		gameObject.SetActive (false);
	}
}
