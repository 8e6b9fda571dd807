/*
 * Invokes each subscriber's UnityEvent when the component is enabled or disabled, depending on the
 * event chosen for that entry. Entries run in array order, and several can share the same event.
 */
using UnityEngine;

public class StateNotifier : MonoBehaviour
{
    [System.Serializable]
    public struct NotiInfo
    {
        public StateChangeEvent notiEvent;
        public UnityEngine.Events.UnityEvent onEventOccur;
    }

    public NotiInfo[] subscriber;

    void OnEnable()
    {
        for(int i=0; i < subscriber.Length; i++)
        {
            if (subscriber[i].notiEvent.Equals(StateChangeEvent.OnEnable))
            {
                subscriber[i].onEventOccur.Invoke();    
            }
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < subscriber.Length; i++)
        {
           if(subscriber[i].notiEvent.Equals(StateChangeEvent.OnDisable))
           {
               subscriber[i].onEventOccur.Invoke();
           }
        }
    }
}
