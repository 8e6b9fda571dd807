/*
 * Shows the intro for the current stage. Start reads the stage number from preferences, looks up
 * its placement entry, and styles the labels as a normal or a boss stage depending on whether that
 * entry has boss placements. playAnim turns the touch pad UI on, shows the description objects
 * 0.58 seconds later and plays a sound 0.5 seconds after that; onAnimEnd hides them and turns the
 * UI off.
 */
using UnityEngine;

public class StageDescripter : MonoBehaviour {

	public GameObject des;
	public GameObject sub;
	public UILabel stageLabel;
	public UILabel stageDesLabel;
	public UILabel goalLabel;
	public UILabel goalAnimLabel;
	public TouchPad touchPad;

	void Start () {
		int stage = PrefManager.instance.getIntValue ("currStage");
		stageLabel.text = stage.ToString ();
		// Stage numbers start at 1 while the place array starts at 0.
		EnemyPlacer.Stage st = EnemyPlacer.instance.place [stage - 1];
		if (st.bossPlace.Length.Equals (0)) { // normal
			// Normal stages use light grey and the goal animation label starts fully transparent;
			// boss stages use a blue tint with every label opaque.
			stageLabel.color = TanUtil.getColorBaseFloat (230, 230, 230, 255);
			stageDesLabel.text = LanguageManager.instance.translate ("stage");
			stageDesLabel.color = TanUtil.getColorBaseFloat (230, 230, 230, 255);
			goalLabel.text = LanguageManager.instance.translate ("killallenemies");
			goalLabel.color = TanUtil.getColorBaseFloat (230, 230, 230, 255);
			goalAnimLabel.text = LanguageManager.instance.translate ("killallenemies");
			goalAnimLabel.color = TanUtil.getColorBaseFloat (230, 230, 230, 0);
		} else {
			stageLabel.color = TanUtil.getColorBaseFloat (0, 201, 247, 255);
			stageDesLabel.text = LanguageManager.instance.translate ("boss");
			stageDesLabel.color = TanUtil.getColorBaseFloat (0, 201, 247, 255);
			goalLabel.text = LanguageManager.instance.translate ("kill all boss");
			goalLabel.color = TanUtil.getColorBaseFloat (0, 201, 247, 255);
			goalAnimLabel.text = LanguageManager.instance.translate ("kill all boss");
			goalAnimLabel.color = TanUtil.getColorBaseFloat (0, 201, 247, 255);
		}
	}

	public void playAnim () {
		touchPad.setUiOn ();
		Invoke ("play", 0.58f);
	}

	void play () {
		des.SetActive (true);
		sub.SetActive (true);
		Invoke ("playSound", 0.5f);
	}

	void playSound () {
		SoundManager.instance.playEffect ("openGacha", false, false);
	}

	public void onAnimEnd () {
		touchPad.setUiOff ();
		des.SetActive (false);
		sub.SetActive (false);
	}
}
