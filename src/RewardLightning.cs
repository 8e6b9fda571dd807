/*
 * On start, marks the sword28 pref as owned when the saved top infinite score is above 111.
 */
using UnityEngine;

public class RewardLightning : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float score = PrefManager.instance.getFloatValue("topInfiniteScore");
		if(score > 111){
			rewardInfiniteSword();
		}
	}

	private void rewardInfiniteSword(){
		PrefManager.instance.setIntValue("sword28",1);
	}
}
