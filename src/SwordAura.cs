using UnityEngine;

public class SwordAura : MonoBehaviour, IBoundaryTouchable {
	public void onTouchBoundary () {
	}
}
