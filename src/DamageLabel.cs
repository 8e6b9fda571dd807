/*
 * Shows a floating damage number. show places the label at a world point plus deltaPos, points its
 * position tween one unit upward, and takes color and font size from the last pivot whose
 * threshold the damage meets.
 */
using UnityEngine;

public class DamageLabel : MonoBehaviour {
		
	public Color defaultColor;
	public int defaultFontSize;
	public Pivot[] pivots;
	public Vector3 deltaPos;

	TextMesh thisLabel;
	Transform thisTrans;
	TweenPosition tweenPosition;

	void Awake()
	{
		thisLabel = GetComponent<TextMesh>();
		// A fixed sorting order of 11 lets the text draw over renderers with lower orders in the
		// same sorting layer.
		GetComponent<MeshRenderer>().sortingOrder = 11;
		tweenPosition = GetComponent<TweenPosition>();
		thisTrans = transform;
	}

	public void show(long damage, Vector3 worldPos)
	{
		thisTrans.position = worldPos + deltaPos;
		tweenPosition.from = thisTrans.position;
		tweenPosition.to = worldPos + deltaPos + Vector3.up * 1f;

		Color labelColor = defaultColor;
		int labelFontSize = defaultFontSize;

		// Scans from the last pivot down and stops at the first threshold met. With thresholds 100
		// and 1000, damage 500 takes pivot 0, 1500 takes pivot 1, and 50 keeps the defaults.
		for(int i = pivots.Length-1;i>=0;i--)
		{
			if(damage >= pivots[i].ChangeValue) 
			{
				labelColor = pivots[i].color;
				labelFontSize = pivots[i].fontSize;
				break;
			}
		}

		thisLabel.color = labelColor;
		thisLabel.text = "-" + damage;
		thisLabel.fontSize = labelFontSize;
	}

	[System.Serializable]
	public struct Pivot
	{
		public long ChangeValue;
		public Color color;
		public int fontSize;
	}
}
