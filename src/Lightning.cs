/*
 * Each onEndAnim picks a random sprite unlike the last and restarts the fade. lastRandom starts at
 * 0, so the first pick is never index 0.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {
    public Sprite[] sprites;

    private SpriteRenderer sprite;
    private TweenAlpha anim;

    private int lastRandom;

    void Awake() {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<TweenAlpha>();
    }

    public void onEndAnim() {
        int random = Random.Range(0, sprites.Length);

        while (lastRandom.Equals(random)) {
            random = Random.Range(0, sprites.Length);
        }

        lastRandom = random;

        sprite.sprite = sprites[random];

        anim.ResetToBeginning();
        anim.PlayForward();
    }
}
