// Stands in for NGUI's TweenColor: tints the widget (or else the SpriteRenderer) of its object.
using UnityEngine;

public class TweenColor : UITweener {
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor) {
		Color c = new Color(Mathf.Lerp(from.r, to.r, factor), Mathf.Lerp(from.g, to.g, factor),
			Mathf.Lerp(from.b, to.b, factor), Mathf.Lerp(from.a, to.a, factor));
		UIWidget w = GetComponent<UIWidget>();
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (w != null) w.color = c;
		else if (sr != null) sr.color = c;
	}
}
