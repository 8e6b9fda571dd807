/*
 * Alternates a UISpriteAnimation between playing for play seconds and pausing for sleep seconds.
 * The loop restarts each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class UIAnimationSleeper : MonoBehaviour
{
    public float play;
    public float sleep;
    UISpriteAnimation anim;

    void Awake()
    {
        anim = GetComponent<UISpriteAnimation>();
    }

    void OnEnable()
    {
        StartCoroutine(playAndSleep());
    }

    IEnumerator playAndSleep()
    {
        WaitForSeconds playSec = new WaitForSeconds(play);
        WaitForSeconds sleepSec = new WaitForSeconds(sleep);

        while (true)
        {
            // The phase follows the animation's own state, so an animation that has stopped by
            // itself is played again on the next pass.
            if (anim.isPlaying)
            {
                anim.Pause();
                yield return sleepSec;
            }
            else
            {
                anim.Play();
                yield return playSec;
            }

        }
    }
}
