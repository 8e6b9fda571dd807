/*
 * Base class that registers its abstract onUpdate with uiEventSender in Awake, so subclasses
 * refresh whenever the sender fires. An Awake override must call base.Awake to keep that
 * registration.
 */
using UnityEngine;

public abstract class UIEventReceiver : MonoBehaviour
{
    public EventSender uiEventSender;

	protected virtual void Awake()
	{
        uiEventSender.addReceiver(onUpdate);
	}

    public abstract void onUpdate();
}
