/*
 * Plays the named sound effect through SoundManager and then raises onPlayEvent, either at once or
 * after delay seconds via Invoke. It plays automatically on enable if playOnEnable is set.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlaySound : MonoBehaviour 
{
    public string effectName;
    public bool playOnEnable = true;
    public float delay;
    public UnityEvent onPlayEvent;

    void OnEnable()
    {
        if (playOnEnable)
        {
            onPlay();
        }
    }

    public void onPlay()
    {
        // A delay of zero or less plays in the same frame.
        if (delay > 0.0f)
        {
            Invoke("delayedPlay", delay);
        }
        else
        {
            SoundManager.instance.playEffect(effectName, false, false);
            onPlayEvent.Invoke();
        }
    }

	void delayedPlay()
    {
        SoundManager.instance.playEffect(effectName, false, false);
        onPlayEvent.Invoke();
    }
}
