// Stands in for NGUI's UISprite: keeps the name of the atlas sprite it shows. Draws nothing.
public class UISprite : UIWidget {
	public string spriteName;

	/// <summary>Sizes the widget to its sprite's pixels in NGUI; there is no atlas here, so the size stays.</summary>
	public void MakePixelPerfect() { }
}
