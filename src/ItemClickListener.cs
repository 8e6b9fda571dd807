/*
 * Wires each targetItem's UIButton click to onItemClick, passing that item as the argument, so
 * subclasses can override the handler. Items can also be looked up by GameObject name.
 */
using UnityEngine;

public class ItemClickListener : MonoBehaviour 
{
	public GameObject[] targetItem;

	protected virtual void Awake()
	{
		for(int i = 0;i<targetItem.Length;i++ )
		{
			// The method is bound by name, so a subclass override receives the clicks; Set
			// replaces any delegates already on the button's onClick.
			EventDelegate eventDelegate = new EventDelegate(this, "onItemClick");
			eventDelegate.parameters [0].value = targetItem [i];
			EventDelegate.Set (targetItem[i].GetComponent<UIButton>().onClick, eventDelegate);
		}
	}

	public int indexOf(GameObject item)
	{
		for(int i =0;i<targetItem.Length;i++)
		{
			// Matches by name rather than by reference. With duplicate names the first index wins,
			// and a miss returns -1.
			if(targetItem[i].name.Equals(item.name))
			{
				return i;
			}
		}
		return -1;
	}

	public int indexOf(string itemName)
	{
		for(int i =0;i<targetItem.Length;i++)
		{
			if(targetItem[i].name.Equals(itemName))
			{
				return i;
			}
		}
		return -1;
	}

	public virtual void onItemClick(GameObject item)
	{
		
	}
}
