using UnityEngine;

/// <summary>
/// Base of the sword selectors: owns the sword index, selects it when owned and redraws with every
/// other selector through the shared EventSender.
/// </summary>
public abstract class CharacterSelector : MonoBehaviour {

	public int index;
	public EventSender uiEventSender;

	protected virtual void Awake(){
		update ();
		if (uiEventSender != null) {
			uiEventSender.addReceiver (update);
		}
	}

	public abstract void update();

	protected abstract void onSelectSuccess();

	protected abstract void onSelectFail();

	public bool isHave(){
		return PrefManager.instance.getIntValue (GlobalConstants.PREF_SWORD + index).Equals (1);
	}

	public bool isThisCurrentCharacter(){
		return PrefManager.instance.getIntValue (GlobalConstants.PREF_CURRENT_SWORD).Equals (index);
	}

	/// <summary>
	/// Called by the selector's button: an owned sword becomes current and every receiver redraws.
	/// </summary>
	public void select(){
		if (!isHave ()) {
			onSelectFail ();
			return;
		}

		PrefManager.instance.setIntValue (GlobalConstants.PREF_CURRENT_SWORD, index);
		if (uiEventSender != null) {
			uiEventSender.sendEvent ();
		}
		onSelectSuccess ();
	}
}
