/*
 * Shows one step of a multi-step guide: a shared ObscuredPrefs integer holds the current step, and
 * this object stays active only while that value equals its sequence. doneGuide moves the stored
 * step to sequence + 1, so the guide with the next sequence shows on its next show call.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class VisualGuide : MonoBehaviour
{
    public int sequence;
    public bool showOnAwake;
    public string prefName;
    public EventDelegate onDone;
    bool isTimingToShow;

    void Awake()
    {
        // A missing key is set to 0, so the guide with sequence 0 shows first.
        if (!ObscuredPrefs.HasKey(prefName))
        {
            ObscuredPrefs.SetInt(prefName, 0);
        }

        isTimingToShow = ObscuredPrefs.GetInt(prefName).Equals(sequence);

        if (showOnAwake)
        {
            show();
        }
        else
        {
            hide();
        }
    }

    void OnEnable()
    {
        if (!ObscuredPrefs.HasKey(prefName))
        {
            ObscuredPrefs.SetInt(prefName, 0);
        }

        if (showOnAwake)
        {
            show();
        }
        else if (!isTimingToShow)
        {
            hide();
        }
    }

    void hide()
    {
        gameObject.SetActive(false);
    }

    public void show()
    {
        isTimingToShow = ObscuredPrefs.GetInt(prefName).Equals(sequence);

        if (isTimingToShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            hide();
        }
    }

    public void doneGuide()
    {
        // Re-reading the step makes a repeated or out-of-turn call do nothing. With step 1 and
        // sequence 1, the step becomes 2; a second call no longer matches.
        isTimingToShow = ObscuredPrefs.GetInt(prefName).Equals(sequence);

        if (isTimingToShow)
        {
            if (onDone != null)
            {
                onDone.Execute();
            }

            isTimingToShow = false;

            ObscuredPrefs.SetInt(prefName, sequence + 1);

            hide();
        }
    }
}
