using UnityEngine;

/// <summary>
/// The chosen magics of the SelectMultiItem scene, one saved string per slot under
/// selectionPrefName plus the slot index; an empty string is a free slot.
/// </summary>
public class MagicSelectManager : SelectMultiItemManager
{
    public override void onPreviousSelectedItemLoad(string[] nameOfSelectedItems)
    {
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            nameOfSelectedItems[i] = PlayerPrefs.GetString(selectionPrefName + i, string.Empty);
        }
    }

    public override void saveSeletedItemToPref()
    {
        string[] nameOfSelectedItems = getNameOfSelectedItems();
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            PlayerPrefs.SetString(selectionPrefName + i, nameOfSelectedItems[i]);
        }
    }
}
