/*
 * On each enable, shows the izanami or hattori sprite when the saved current sword equals one of
 * the two index constants; any other index leaves the sprite unchanged.
 */
using UnityEngine;

public class ChangeSheidImage : MonoBehaviour {
	
	public Sprite izanami;
	public Sprite hattori;
	
	private SpriteRenderer render;
	
	private const int INDEX_SWORD_IZANAMI=22;
	private const int INDEX_SWORD_HANZO=27;

	// Use this for initialization
	void Awake () {
		render = GetComponent<SpriteRenderer>();
	}

	void OnEnable(){
		switch(PrefManager.instance.getIntValue("currentSword")){
		case INDEX_SWORD_IZANAMI:
			render.sprite=izanami;
			break;
		case INDEX_SWORD_HANZO:
			render.sprite=hattori;
			break;
		}
	}
}
