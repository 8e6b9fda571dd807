/*
 * Character selector entry. While the character is not owned it shows lock icons and a dimmed
 * description, and it highlights itself when it is the current character. Selecting it plays a
 * sound on success or toasts "Don't have" on failure.
 */
using UnityEngine;

public class KarlSelector : CharacterSelector {

	public GameObject[] lockIcon;
	public GameObject selectBalloon;
	public GameObject selectLight;

	public UILabel description;
	
	public override void update(){
		
		for (int i = 0; i < lockIcon.Length; i++) {
			lockIcon[i].SetActive(!isHave());
		}

		selectBalloon.SetActive (isThisCurrentCharacter ());
		selectLight.SetActive (isThisCurrentCharacter ());

		if (!isHave()) {
			description.alpha = 0.3f;
		} else {
			description.alpha = 1f;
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
