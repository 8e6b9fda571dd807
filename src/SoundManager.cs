using System;
using UnityEngine;


/// <summary>
/// Plays music and effects; the mute states come from the saved bgmPrefName and effectPrefName
/// flags.
/// </summary>
public class SoundManager : MonoBehaviour 
{
	public AudioSource bgmAudioSource;
	public AudioSource effectAudioSource;
	public bool playOnAwake = true;

	public AudioClip bgm;

	public string bgmPrefName = "bgmOn";
	public string effectPrefName ="effectOn";
	
	public EffectAudio[] effects;

	const int NULL = -1;

	public static SoundManager instance { get; set; }

	void Awake()
	{
		if (instance == null) {
			instance = GetComponent<SoundManager>();
		}
	}

	/// <summary>
	/// Runs in Start, so PrefManager's Awake has already seeded the saved flags.
	/// </summary>
	void Start()
	{
		bgmAudioSource.clip = bgm;
		loadSoundStateAndApply();

		if (playOnAwake)
		{
			playBgm();
		}
	}

	/// <summary>
	/// 효과음 설정 상태를 로드하고 적용한다.
	/// </summary>

	void loadSoundStateAndApply() {

		// Any value other than TRUE mutes, including the -1 of a missing key.
		if (PrefManager.instance.getIntValue(bgmPrefName) == PrefManager.TRUE) {
			unmuteBgm();
		}

		else {
			muteBgm();
		}

		if (PrefManager.instance.getIntValue(effectPrefName) == PrefManager.TRUE) {
			unmuteEffect();
		}

		else {
			muteEffect();
		}
	}
	
	/// <summary>
	/// 효과음 재생
	/// </summary>
	/// <param name="name">이름</param>
	/// <param name="cancelPlaying">기존에 재생중이던 음악을 취소할지 여부</param>

	public void playEffect(string name, bool cancelPlaying = false, bool isLoop = false) {
		int index = indexOf(name);
		
		// Unknown effect names play nothing.
		if (index == NULL) {
			return;
		}

		if (isLoop == false)
		{
			if (cancelPlaying)
			{
				stopEffect();
				effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
			}

			else
			{
				effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
			}
		}

		else
		{
			// A looped effect takes over the source's clip, so stopEffect or another looped effect
			// replaces it.
			effectAudioSource.clip = effects[index].clip;
			effectAudioSource.Play();

		}
	}

	/// <summary>
	/// Plays on every playOncePer-th call. With 3 the count goes 1, 2, 0, so the third call plays;
	/// with 1 or less every call plays.
	/// </summary>
	public void playEffect(string name, float playOncePer) {
		int index = indexOf(name);

		if (index == NULL) {
			return;
		}

		effects[index].playOncePerCount++;

		if (effects[index].playOncePerCount >= playOncePer) {
			effects[index].playOncePerCount = 0;
		}

		if (effects[index].playOncePerCount == 0) {

			effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
		}
	}

	/// <summary>
	/// 재생중인 효과음 중지
	/// </summary>
	/// 
	public void stopEffect() {

		// Stopping and clearing the clip halts looped effects and one-shots on this source alike.
		effectAudioSource.Stop();
		effectAudioSource.clip = null;
		effectAudioSource.Play();
	}

	/// <summary>
	/// 이름에 해당하는 효과음 오디오소스의 인덱스 값 반환
	/// </summary>
	/// <param name="name">찾을 이름</param>
	/// <returns>인덱스 값</returns>
	/// 

	int indexOf(string name) {
		
		for (int i = 0; i < effects.Length; i++) {
			if (effects [i].name.Equals (name)) {
				return i;
			}
		}

		return NULL;
	}

	#region MuteOrUnmute

	/// <summary>
	/// 효과음 끄기
	/// </summary>
	/// 
	public void muteEffect() {
		// Muting effects also sets the shared UI volume.
		GlobalConstants.UI_VOLUME = 0f;
		effectAudioSource.mute = true;
	}

	public void setBgm(AudioClip clip) {
		bgmAudioSource.clip = clip;
	}

	/// <summary>
	/// 효과음 켜기
	/// </summary>
	/// 
	public void unmuteEffect() {
		GlobalConstants.UI_VOLUME = 1f;
		effectAudioSource.mute = false;
	}

	/// <summary>
	/// 배경음악 재생
	/// </summary>
	/// 
	public void playBgm() {
		bgmAudioSource.Play();
	}

	/// <summary>
	/// 배경음악 중지
	/// </summary>
	/// 
	public void stopBgm() {
		bgmAudioSource.Stop();
	}

	/// <summary>
	/// 배경음악 음소거
	/// </summary>
	/// 
	public void muteBgm() {
		bgmAudioSource.mute = true;

	}

	/// <summary>
	/// 배경음악 음소거 중지
	/// </summary>
	/// 
	public void unmuteBgm() {
		bgmAudioSource.mute = false;
	}
	#endregion
}
