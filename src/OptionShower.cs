/*
 * Shows or hides an option group through its tween resetter and tracks the state in isShowing.
 */
using UnityEngine;

public class OptionShower : MonoBehaviour {

	public GameObject optionGroup;
	public OptionTweenReseter optionGroupAnim;
	public bool isShowing;

	public void toggle()
	{
		if (isShowing)
		{
			optionGroupAnim.playReverse ();
			isShowing = false;
		} 
		else
		{
			// The group is activated before the forward tween, but hiding only plays the reverse
			// and never deactivates it.
			optionGroup.SetActive(true);
			optionGroupAnim.playForward ();
			isShowing = true;
		}
	}

	public void hide()
	{
		optionGroupAnim.playReverse ();
		isShowing = false;
	}
}
