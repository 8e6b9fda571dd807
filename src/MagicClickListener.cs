using System;
using UnityEngine;

/// <summary>
/// A click on a magic selects it, or frees its slot when it is already selected; selectedMark[i]
/// shows whether targetItem[i] is chosen.
/// </summary>
public class MagicClickListener : ItemClickListener
{
	public GameObject[] selectedMark;

	void Start()
	{
		showSelection();
	}

	public override void onItemClick(GameObject item)
	{
		SelectMultiItemManager manager = SelectMultiItemManager.instance;
		if (Array.IndexOf(manager.getNameOfSelectedItems(), item.name).Equals(-1))
		{
			manager.selectItem(item.name);
		}
		else
		{
			manager.eraseItem(item.name);
		}
		showSelection();
	}

	void showSelection()
	{
		string[] selected = SelectMultiItemManager.instance.getNameOfSelectedItems();
		for (int i = 0; i < targetItem.Length; i++)
		{
			selectedMark[i].SetActive(Array.IndexOf(selected, targetItem[i].name) != -1);
		}
	}
}
