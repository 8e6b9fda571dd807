/*
 * Shows the dialog on load unless the saved flag for the Zhang Fei sword index is nonzero.
 */
using UnityEngine;

public class ChinaEventDialogShower : MonoBehaviour {

	public DialogManager dialog;

	private const int INDEX_SWORD_ZHANG_FEI=29;

	void Awake(){
		bool isUnlocked = !PrefManager.instance.getIntValue("sword"+INDEX_SWORD_ZHANG_FEI).Equals(0);
		if(!isUnlocked){
			dialog.show();
		}
	}
}
