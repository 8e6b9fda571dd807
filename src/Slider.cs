/*
 * A sprite-based bar. Setting Value wraps it into the 0 to 1 range, stores it, resizes the
 * foreground against its width at Awake, and then raises onValueChangedEvent. setVisible switches
 * both colors between clear and their values from Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class Slider : MonoBehaviour
{
	public SpriteRenderer foreGround;
	public SpriteRenderer backGround;
	public UnityEvent onValueChangedEvent;

	private Color fgOrigin ;
	private Color bgOrigin ;

	private float value;

	public float Value {
		get {
			return value;
		}
		set {
			onValueChanged (value);
			onValueChangedEvent.Invoke ();
		}
	}


	Vector2 foreGroundSize;

	void Awake()
	{
		foreGroundSize = foreGround.size;
		fgOrigin = foreGround.color;
		bgOrigin = backGround.color;
	}

	protected virtual void onValueChanged(float value)
	{
		if(value > 1)
		{
			// Keeps only the fraction: 1.25 becomes 0.25 and 2.0 becomes 0, while exactly 1 is
			// left alone.
			value -= (int)value;
		}
		else if(value < 0)
		{
			// Negative values keep the fraction of their absolute value, so -0.3 becomes 0.3.
			value = -value - (int)(-value);
		}
		this.value = value;
		update ();

	}

	void update ()
	{
		// With a width of 4 and a value of 0.25, the foreground becomes 1 wide.
		float foreX = foreGroundSize.x * value;
		foreGround.size = new Vector2 (foreX, foreGroundSize.y);
	}

	public void setVisible(bool isVisible)
	{
		if (isVisible)
		{
			foreGround.color = fgOrigin;
			backGround.color = bgOrigin;
		}
		else 
		{
			foreGround.color = Color.clear;
			backGround.color = Color.clear;
		}
	}
}
