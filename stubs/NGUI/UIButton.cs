// Stands in for NGUI's UIButton: a tap (the host's "click NAME" command) runs its onClick list.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	/// <summary>The button whose onClick list is running, null otherwise.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mEnabled = true;

	/// <summary>A disabled button (or a disabled component) ignores taps.</summary>
	public bool isEnabled {
		get { return enabled && mEnabled; }
		set { mEnabled = value; }
	}

	/// <summary>What NGUI does on a tap: runs onClick with current set to this button.</summary>
	public void OnClick() {
		if (current != null || !isEnabled) return;
		current = this;
		try {
			EventDelegate.Execute(onClick);
		} finally {
			current = null;
		}
	}
}
