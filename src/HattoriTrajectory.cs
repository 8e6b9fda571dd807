/*
 * Keeps exactly one of two objects active: daily on Awake and after onSkillEnd, skill after
 * onSkillStart.
 */
using UnityEngine;

public class HattoriTrajectory : MonoBehaviour {

	public GameObject daily;
	public GameObject skill;

	private void Awake(){
		daily.SetActive (true);
		skill.SetActive (false);
	}

	public void onSkillStart(){
		daily.SetActive (false);
		skill.SetActive (true);
	}

	public void onSkillEnd(){
		daily.SetActive (true);
		skill.SetActive (false);
	}
}
