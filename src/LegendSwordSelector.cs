/*
 * Selector for a legend sword. While it is not owned, it shows lock icons, dims the description
 * and reveals the in-app buy button. The balloon and light mark the current selection, and
 * selecting plays a sound or toasts "Don't have".
 */
using UnityEngine;

public class LegendSwordSelector : CharacterSelector {

	public GameObject[] lockIcon;
	public GameObject selectBalloon;
	public GameObject selectLight;

	public UILabel description;
	public GameObject buyInappButton;

	public override void update(){

		for (int i = 0; i < lockIcon.Length; i++) {
			lockIcon[i].SetActive(!isHave());
		}

		selectBalloon.SetActive (isThisCurrentCharacter ());
		selectLight.SetActive (isThisCurrentCharacter ());

		if (!isHave()) {
			description.alpha = 0.3f;
			buyInappButton.SetActive(true);
		}else{
			description.alpha = 1f;
			buyInappButton.SetActive(false);
		}
	}

	protected override void onSelectSuccess() {
		selectBalloon.SetActive (true);
		selectLight.SetActive (true);
		SoundManager.instance.playEffect ("changeSword",false,false);
	}

	protected override void onSelectFail() {
		ToastMessenger.instance.toast ("Don't have", " ");
	}

}
