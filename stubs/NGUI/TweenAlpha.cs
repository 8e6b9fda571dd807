// Stands in for NGUI's TweenAlpha: fades the alpha of the widget (or else the SpriteRenderer) of its object.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor) {
		float alpha = Mathf.Lerp(from, to, factor);
		UIWidget w = GetComponent<UIWidget>();
		SpriteRenderer sr = w == null ? GetComponent<SpriteRenderer>() : null;
		if (w == null && sr == null) w = GetComponentInChildren<UIWidget>();
		if (w != null) {
			w.alpha = alpha;
		} else if (sr != null) {
			Color c = sr.color;
			c.a = alpha;
			sr.color = c;
		}
	}
}
