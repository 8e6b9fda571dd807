// Stands in for NGUI's TweenScale: scales its object (localScale).
using UnityEngine;

public class TweenScale : UITweener {
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor) { transform.localScale = from * (1f - factor) + to * factor; }
}
