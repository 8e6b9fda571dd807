/*
 * Turns on three lightning objects 0.6, 0.7 and 0.82 seconds after enabling, and turns all three
 * off when disabled.
 */
using UnityEngine;

public class RoarLightning : MonoBehaviour {

	public GameObject lightning1;
	public GameObject lightning2;
	public GameObject lightning3;

	void OnEnable(){
		Invoke("activate1",0.6f);
	}

	void activate1(){
		lightning1.SetActive(true);
		Invoke("activate2",0.1f);
	}
	
	void activate2(){
		lightning2.SetActive(true);
		Invoke("activate3",0.12f);
	}
	
	void activate3(){
		lightning3.SetActive(true);
	}

	void OnDisable(){
		lightning1.SetActive(false);
		lightning2.SetActive(false);
		lightning3.SetActive(false);
	}
}
