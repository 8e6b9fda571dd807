/*
 * Shows an icon fully opaque once its pref is nonzero and at quarter opacity while it is 0,
 * refreshing whenever the EventSender fires.
 */
using UnityEngine;

public class LegendIconEffector : MonoBehaviour
{
    public int index;
    public UISprite icon;
    public EventSender uiEventSender;

    void Awake()
    {
        updateUI();
        uiEventSender.addReceiver(updateUI);
    }

    public void updateUI()
    {
        // The key is "sword" plus index, so index 3 reads "sword3".
        if (PrefManager.instance.getIntValue("sword" + index).Equals(0))
        {
            icon.alpha = 0.25f;
        }
        else
        {
            icon.alpha = 1f;
        }
    }
}
