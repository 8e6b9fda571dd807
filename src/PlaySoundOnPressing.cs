/*
 * On press, plays soundName and passes isLoop as the third playEffect argument; on release, calls
 * stopEffect without a sound name.
 */
using UnityEngine;

public class PlaySoundOnPressing : MonoBehaviour
{
	public string soundName;
	public bool isLoop;

	public void onPressPlaySound()
	{
		if (!isLoop)
		{
			SoundManager.instance.playEffect(soundName, false, false);
		}
		else
		{
			SoundManager.instance.playEffect(soundName, false, true);
		}
	}

	public void onReleaseStopSound()
	{
		SoundManager.instance.stopEffect();
	}
}
