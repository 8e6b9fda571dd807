/*
 * Pref switches: one wipes PrefManager and PlayerPrefs and then sets noAds; the other two turn
 * doubleCoin on or off and also set noAds.
 */
using UnityEngine;

public class Cri : MonoBehaviour {

	public void onCri(){
		PrefManager.instance.clearAll();
		PlayerPrefs.DeleteAll();
		PrefManager.instance.setIntValue("noAds",1);
	}

	public void onCridouvleOn(){
		PrefManager.instance.setIntValue("doubleCoin",1);
		PrefManager.instance.setIntValue("noAds",1);
	}

	public void onCridouvleOff(){
		PrefManager.instance.setIntValue("doubleCoin",0);
		PrefManager.instance.setIntValue("noAds",1);
	}

}
