/*
 * Restarts a set of UITweeners forward or backward, and runs playForward whenever the object is
 * enabled. With ignoreFirstShot set, only the first enable is skipped.
 */
using UnityEngine;

public class TweenReseter : MonoBehaviour
{
    public UITweener[] tweens;
    public EventDelegate onPlayForward;
    public bool ignoreFirstShot;
    public bool playForwardOnEnable = true;
    bool isFirstShot = true;

    void OnEnable()
    {
        if (ignoreFirstShot && isFirstShot)
        {
            isFirstShot = false;
            return;
        }

        if (playForwardOnEnable)
        {
            playForward();
        }
    }

    public virtual void playForward()
    {
        // onPlayForward fires before the tweens restart.
        if (onPlayForward != null)
        {
            onPlayForward.Execute();
        }

        for (int i = 0; i < tweens.Length ; i++)
        {
            tweens[i].PlayForward();

            // Resetting after the direction is set puts the tween back at its starting point, so
            // it plays through from there instead of continuing from where it was.
            tweens[i].ResetToBeginning();
        }
    }

    public virtual void playReverse()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].PlayReverse();

            tweens[i].ResetToBeginning();
        }
    }


    public void resetToBegining()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
        }
    }
}
