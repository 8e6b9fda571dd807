/*
 * Calls every action registered through addReceiver, in registration order, each time sendEvent
 * runs. Nothing is removed, so an action added twice runs twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventSender : MonoBehaviour
{
    List<UnityEngine.Events.UnityAction> receiverList = new List<UnityEngine.Events.UnityAction>();

	public void addReceiver(UnityEngine.Events.UnityAction action)
	{
        receiverList.Add(action);
	}

    public void sendEvent()
    {
        for (int i = 0; i < receiverList.Count; i++)
        {
            receiverList[i]();
        }
    }
}
