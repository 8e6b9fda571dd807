/*
 * Tracks up to maxSelection selected item names in a fixed array, where an empty string marks a
 * free slot. Awake fills every slot with an empty string and passes the array to the overridable
 * onPreviousSelectedItemLoad. OnDestroy calls the overridable saveSeletedItemToPref. Both hooks
 * are empty here, so any loading or saving comes from a subclass.
 */
using System;
using UnityEngine;

public class SelectMultiItemManager : MonoBehaviour
{
    public int maxSelection;
    public string selectionPrefName;
    private string[] nameOfSelectedItems;

    /// <summary>
    /// Only the first instance to wake is stored.
    /// </summary>
    public static SelectMultiItemManager instance { get; set; }

    void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<SelectMultiItemManager>();
        }

        // maxSelection is read only here; 0 gives an empty array in which selectItem stores
        // nothing.
        nameOfSelectedItems = new string[maxSelection];
        loadSelectedItemFromPref();
    }

    void loadSelectedItemFromPref()
    {
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            nameOfSelectedItems[i] = string.Empty;
        }

        onPreviousSelectedItemLoad(nameOfSelectedItems);
    }

    public virtual void onPreviousSelectedItemLoad(string[] nameOfSelectedItems)
    {

    }

    void OnDestroy()
    {
        saveSeletedItemToPref();
    }

    public virtual void saveSeletedItemToPref()
    {

    }

    public void eraseItem(string itemName)
    {
        // The name must be present, because Array.IndexOf returns -1 otherwise and indexing with
        // -1 throws.
        nameOfSelectedItems[Array.IndexOf(nameOfSelectedItems, itemName)] = string.Empty;
    }

    public void eraseItem(int itemIndex)
    {
        nameOfSelectedItems[itemIndex] = string.Empty;
    }

    public void selectItem(string itemName)
    {
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            if (nameOfSelectedItems[i].Equals(itemName))
            {
                // A duplicate is ignored, so a name occupies at most one slot.
                return;
            }
        }

        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            // The item goes into the first free slot; when every slot is taken, it is dropped
            // without notice.
            if (nameOfSelectedItems[i].Equals(string.Empty))
            {
                nameOfSelectedItems[i] = itemName;
                break;
            }
        }
    }

    public string[] getNameOfSelectedItems()
    {
        // This returns the live array, so a caller's changes alter the selection.
        return nameOfSelectedItems;
    }

}
