/*
 * Reports achievement 11 at progress 100 whenever isAllPass from the PrefsChecker base is true. It
 * checks on Awake and on every uiEventSender event.
 */
using UnityEngine;

public class LevelUpChecker : PrefsChecker {
	
	public EventSender uiEventSender;

	private void Awake(){
		checkLevelUp ();
		
		if (uiEventSender != null) {
			uiEventSender.addReceiver (checkLevelUp);
		}
	}

	public void checkLevelUp(){

		if(isAllPass ()){
			SocialPlatformManager.Instance.ReportAchievementProgress(11, 100);
		}
	}
}
