// Stands in for NGUI's UISlider: a value kept within 0..1. Draws nothing.
using System;
using UnityEngine;

public class UISlider : MonoBehaviour {
	[SerializeField] float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0f, 1f); }
	}
}
