/*
 * Toggles an overlay object. showWindow with a positive time closes it automatically, and
 * closeWindow runs onClose before hiding it.
 */
using UnityEngine;

 public class Loading : MonoBehaviour 
{
	public EventDelegate onClose;

	public void closeWindow()
	{
		if (onClose != null)
		{
			onClose.Execute ();
		}
		gameObject.SetActive (false);
	}

	public void showWindow(float time = -1)
	{
		gameObject.SetActive (true);
		// A zero or negative time, including the default of -1, leaves the window open until
		// closeWindow is called.
		if(time > 0) 
		Invoke ("closeWindow", time);
	}
}
