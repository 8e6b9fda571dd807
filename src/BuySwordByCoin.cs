/*
 * Shop button for one sword. It hides itself if the sword's pref flag is already 1. On purchase it
 * checks coins against the price, sets the flag, deducts the coins, plays feedback, optionally
 * reports an achievement, runs the Hattori unlock check, notifies listeners and hides itself.
 */
using UnityEngine;

public class BuySwordByCoin : MonoBehaviour {

	public int swordIndex;
	public EventSender updateSender;
	public TweenAlpha blinkAnim;
	/// <summary>
	/// -1 means no achievement is reported on purchase.
	/// </summary>
	public int indexOfAchievementId = -1;

	// Use this for initialization
	void Start () {
		bool isAlreadyBuy = PrefManager.instance.getIntValue("sword"+swordIndex).Equals(1);
		if(isAlreadyBuy){
			gameObject.SetActive(false);
		}
	}

	public void onBuy(){
		long myCoin = PrefManager.instance.getLongValue("coin");
		long price = SwordItemInfo.instance.swords[swordIndex].price;
		if(myCoin < price){
			ToastMessenger.instance.toast("Not enough coin"," ");
			return ;
		} else {
			PrefManager.instance.setIntValue("sword"+swordIndex,1);
			ToastMessenger.instance.toast("Purchase Complete"," ");
			blinkAnim.ResetToBeginning();
			blinkAnim.PlayForward();
			SoundManager.instance.playEffect("baldo",false,false);
			PrefManager.instance.subtractLongValue("coin",price);
			if(!indexOfAchievementId.Equals(-1)){
				SocialPlatformManager.Instance.ReportAchievementProgress(indexOfAchievementId,100.0);
			}
			GameObject.FindGameObjectWithTag("LegendChecker").GetComponent<FiveLegendChecker>().checkAndUnlockHattori();
			if(updateSender != null){
				updateSender.sendEvent();
			}
			gameObject.SetActive(false);
		}
	}
}
