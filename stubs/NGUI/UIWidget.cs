// Stands in for NGUI's UIWidget, the base of UILabel and UISprite: a colour with its alpha. Draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}
