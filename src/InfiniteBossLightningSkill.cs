/*
 * Each enable shows a random sprite with a fade-in and, 0.1 seconds later, swaps to a different
 * random one. onSpwanAnimEnd plays the fade-out and, when shakeCameara is set, shakes the camera.
 */
using UnityEngine;

public class InfiniteBossLightningSkill : MonoBehaviour {
    public Sprite[] randomSprites;

    public TweenAlpha showTween;
    public TweenAlpha disappearTween;

    public bool shakeCameara;

    private SpriteRenderer sprite;
    private int lastRandom;

    void Awake() {
        sprite = GetComponent<SpriteRenderer>();
    }

    void OnEnable() {
        int random = Random.Range(0, randomSprites.Length);

        lastRandom = random;
        sprite.sprite = randomSprites[random];

        showTween.ResetToBeginning();
        showTween.PlayForward();

        Invoke("changeSprite", 0.1f);
    }

    public void onSpwanAnimEnd() {
        disappearTween.ResetToBeginning();
        disappearTween.PlayForward();

        if (shakeCameara) {
            EZCameraShake.CameraShaker.Instance.ShakeOnce(8f, 20f, 0.3f, 0.3f);
        }
    }

    private void changeSprite() {
        int random = Random.Range(0, randomSprites.Length);

        // Draws again until the pick differs from the first one, so the loop ends only when there
        // are at least two sprites.
        while (lastRandom.Equals(random)) {
            random = Random.Range(0, randomSprites.Length);
        }

        sprite.sprite = randomSprites[random];
    }
}
