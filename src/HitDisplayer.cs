using UnityEngine;

/// <summary>
/// Counts kills during a turn. At each turn change it shows the count as "N hit", with a colour and
/// label scale chosen by tier, then resets the count. onAnimEnd hides the display again.
/// </summary>
public class HitDisplayer : MonoBehaviour {

	public UISprite sprite;
	public UILabel label;
	public GameObject displayGo;
	public Transform displayTrans;
	public TweenScale labelAnim;

	private int thisTurnKill;

	public void display(){

		// Tiers: 15 or more kills is red at scale 3, 7 to 14 is purple at 2, and 1 to 6 is cyan at
		// 1.4. Zero sets both colours fully transparent and leaves displayGo as it is. For
		// example, 9 kills show a purple "9 hit" scaled to 2.
		if (thisTurnKill >= 15) {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (240, 49, 49, 255);
			sprite.color = TanUtil.getColorBaseFloat (240, 49, 49, 255);
			labelAnim.to = new Vector3 (3, 3, 3);
		} else if (thisTurnKill >= 7) {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (222, 98, 234, 255);
			sprite.color = TanUtil.getColorBaseFloat (222, 98, 234, 255);
			labelAnim.to = new Vector3 (2, 2, 2);
		} else if (thisTurnKill.Equals (0)) {
			label.color = TanUtil.getColorBaseFloat (0, 0, 0, 0);
			sprite.color = TanUtil.getColorBaseFloat (0, 0, 0, 0);
			labelAnim.to = new Vector3 (2, 2, 2);
		} else {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (0, 227, 230, 255);
			sprite.color = TanUtil.getColorBaseFloat (0, 227, 230, 255);
			labelAnim.to = new Vector3 (1.4f, 1.4f, 1.4f);
		}
		
		label.text = thisTurnKill + " hit";
	}

	public void onTurnChange(){
		// display has to run before the reset so it shows the finished turn's count.
		display ();
		thisTurnKill = 0;
	}

	public void reportKill(){
		thisTurnKill += 1;
	}

	public void onAnimEnd(){
		displayGo.SetActive (false);
	}
}
