// Stands in for NGUI's TweenPosition: moves its object's local (or, with worldSpace, world) position.
using UnityEngine;

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	protected override void OnUpdate(float factor) {
		Vector3 pos = from * (1f - factor) + to * factor;
		if (worldSpace) transform.position = pos;
		else transform.localPosition = pos;
	}
}
