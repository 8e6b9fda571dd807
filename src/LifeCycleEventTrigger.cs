/*
 * Runs its callbacks, in array order, when one chosen lifecycle moment occurs: the component being
 * enabled or disabled, or the app being paused or resumed.
 */
using UnityEngine;

public class LifeCycleEventTrigger : MonoBehaviour
{
    public LifeCycleEvent eventType;
    public EventDelegate[] callBacks;

    void OnEnable()
    {
        if (eventType.Equals(LifeCycleEvent.ENABLE))
        {
            executeCallBack();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Unity passes true when the app pauses and false when it resumes, so this one handler
        // serves both SOFT_CLOSE and BROUGHT_UP.
        if (pauseStatus)
        {
            if (eventType.Equals(LifeCycleEvent.SOFT_CLOSE))
            {
                executeCallBack();
            }
        }    
        else
        {
            if (eventType.Equals(LifeCycleEvent.BROUGHT_UP))
            {
                executeCallBack();
            }
        }
    }

    void OnDisable()
    {
        if (eventType.Equals(LifeCycleEvent.DISABLE))
        {
            executeCallBack();
        }
    }

    void executeCallBack()
    {
        for (int i = 0; i < callBacks.Length; i++)
        {
            callBacks[i].Execute();
        }
    }
}
