/*
 * Sets the SpriteRenderer to a random entry of sprites and never repeats the previous pick when
 * more than one sprite exists. With playOnEnable, a coroutine keeps repeating this every interval
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomSprite : MonoBehaviour {

	public Sprite[] sprites;

	public bool playOnEnable = true;

	public float interval;

	SpriteRenderer sprite;

	int lastRandom;

	WaitForSeconds wait;

	void Awake()
	{
		sprite = GetComponent<SpriteRenderer>();
		// The wait is built once here, so changing interval afterwards has no effect.
		wait = new WaitForSeconds(interval);
	}

	void OnEnable()
	{
		// Each enable starts a new loop when playOnEnable is set, and disabling the object stops it.
		if(playOnEnable)
		{
			StartCoroutine(play());
		}
	}

	IEnumerator play()
	{
		while(true)
		{
			setRandomSprite();
			yield return wait;
		}
	}

	public void setRandomSprite()
	{
		int rand = UnityEngine.Random.Range(0, sprites.Length);

		// This is skipped for a single sprite. Because lastRandom starts at 0, the first pick is
		// never index 0 when there are two or more sprites.
		while(sprites.Length > 1 && lastRandom.Equals(rand))
		{
			rand = UnityEngine.Random.Range(0, sprites.Length);
		}

		lastRandom = rand;

		sprite.sprite = sprites[rand];
	}
}
