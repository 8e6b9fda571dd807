/*
 * Each enable sets the pref flag that marks the Zhang Fei sword as owned.
 */
using UnityEngine;

public class ChinaEventRewarder : MonoBehaviour {

	private const int INDEX_SWORD_ZHANG_FEI=29;
	
	void OnEnable(){
		rewardZhangFeiSpear();
	}
	
	private void rewardZhangFeiSpear(){
		PrefManager.instance.setIntValue("sword"+INDEX_SWORD_ZHANG_FEI,1);
	}
}
