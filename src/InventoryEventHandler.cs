/*
 * Handles the inventory screen. On Start it shows the tutorial once, or opens the shop popup when
 * returning from a game. Its public methods show a two second loading overlay, spring to the
 * legend panel, open the gacha when coins suffice, load the lobby and restore purchases.
 */
using UnityEngine;

public class InventoryEventHandler : MonoBehaviour {

	public GameObject loading;
	public UIScrollView scrollView;

	public GameObject gacha;
	public int gachaPrice;

	public GameObject legend;

	public DialogManager shopPopUp;

	public GameObject tutorialWindow;

	private void Awake(){
	}
	
	private void Start(){

		bool didTutorial = PrefManager.instance.getIntValue ("didInventoryTutorial").Equals (1);
		bool isFromInGameScene = PrefManager.instance.getIntValue ("isFromInGameScene").Equals (1);

		// The tutorial appears only on the first visit that does not come from the in-game scene.
		// Coming from a game opens the shop instead, and the flag is cleared so that happens only
		// once.
		if (!didTutorial && !isFromInGameScene) {
			tutorialWindow.SetActive(true);
			PrefManager.instance.setIntValue("didInventoryTutorial", 1);
		}

		if (isFromInGameScene) {
			shopPopUp.show();
			PrefManager.instance.setIntValue("isFromInGameScene", 0);
		}
	}

	public void showLoading(){
	
		loading.SetActive (true);
		Invoke ("doneLoading", 2.0f);
	}

	private void doneLoading(){
		loading.SetActive (false);
	}

	public void goSpecialSword(){

		// Springs the legend panel toward local position (0, 10050, 0) with strength 5.
		SpringPanel.Begin (legend, new Vector3 (0, 10050, 0), 5);
	}

	public void showGacha(){
		long coin = PrefManager.instance.getLongValue ("coin");

		// With fewer coins than gachaPrice, the gacha simply stays hidden with no message.
		if(coin < gachaPrice){
			return;
		}

		gacha.SetActive (true);
	}

	public void backToHome(){
		Application.LoadLevel ("lobby");
	}

	public void restore(){
		IapManager.Instance.RestorePurchases ();
	}
}
