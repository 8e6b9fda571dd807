// Stands in for NGUI's UILabel: keeps its text and font size (printed by the host's "screen" command). Draws nothing.
using UnityEngine;

public class UILabel : UIWidget {
	[SerializeField] string mText = "";
	public int fontSize = 16;

	public string text {
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
