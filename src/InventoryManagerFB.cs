/*
 * Rebuilds the FaBao item grids from inventoryFB's FaBaoItemList, sending each item's slot to one
 * of four grids chosen by its FaBaoType, FB1 to FB4. RefreshItem queues every slot under the four
 * grids for destruction, then calls CreatNewItem once per list entry, so the grids follow the
 * list's order and contents. The static methods reach their fields through the shared instance, so
 * a component must have run Awake before any outside call. OnEnable rebuilds the grids whenever
 * the component turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InventoryManagerFB : MonoBehaviour
{
    /// <summary>
    /// Single shared instance behind the static methods; a later Awake destroys only its own
    /// component, and the first one stays.
    /// </summary>
    static InventoryManagerFB instance;
    public inventoryFB mybag;

    public GameObject slotFB1Grid;
    public GameObject slotFB2Grid;
    public GameObject slotFB3Grid;
    public GameObject slotFB4Grid;
    /// <summary>
    /// SlotFB prefab cloned per item; CreatNewItem fills its slotFBItem, slotImage and slotNum.
    /// </summary>
    public SlotFB slotPrefab;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }
    void OnEnable()
    {
        RefreshItem();
    }

    public static void CreatNewItem(FaBaoItem item)
    {
        SlotFB newItem = null;
        if (item.FaBaoType == FaBaoType.FB1)
        {
            // Cloned at the grid's world position, then parented with that world position kept.
            newItem = Instantiate(instance.slotPrefab, instance.slotFB1Grid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotFB1Grid.transform);
        }
        else if (item.FaBaoType == FaBaoType.FB2)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotFB2Grid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotFB2Grid.transform);
        }
        else if (item.FaBaoType == FaBaoType.FB3)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotFB3Grid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotFB3Grid.transform);
        }
        else if (item.FaBaoType == FaBaoType.FB4)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotFB4Grid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotFB4Grid.transform);
        }
        // The item reference is kept on the slot, its sprite is shown, and its name is written
        // into slotNum in the rarity color.
        newItem.slotFBItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemName;
        newItem.slotNum.color = SetColor(item);
    }

    public static void RefreshItem()
    {
        // Unity destroys objects at the end of the frame, so childCount stays fixed here and every
        // index from 0 is visited; a grid with two slots queues indices 0 and 1.
        for (var i = 0; i < instance.slotFB1Grid.transform.childCount; i++)
        {
            if (instance.slotFB1Grid.transform.childCount == 0)
                break;
            Destroy(instance.slotFB1Grid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotFB2Grid.transform.childCount; i++)
        {
            if (instance.slotFB2Grid.transform.childCount == 0)
                break;
            Destroy(instance.slotFB2Grid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotFB3Grid.transform.childCount; i++)
        {
            if (instance.slotFB3Grid.transform.childCount == 0)
                break;
            Destroy(instance.slotFB3Grid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotFB4Grid.transform.childCount; i++)
        {
            if (instance.slotFB4Grid.transform.childCount == 0)
                break;
            Destroy(instance.slotFB4Grid.transform.GetChild(i).gameObject);
        }

        // Entries are added in list order, so the first FaBaoItemList item of each type becomes
        // the first new slot in its grid.
        for (int i = 0; i < instance.mybag.FaBaoItemList.Count; i++)
        {
            CreatNewItem(instance.mybag.FaBaoItemList[i]);
        }
    }

    /// <summary>
    /// Rarity 4 gives yellow, 3 red and 2 blue; every other value falls through to green.
    /// </summary>
    static Color SetColor(FaBaoItem item)
    {
        if (item.Rarity == 4)
            return Color.yellow;
        if (item.Rarity == 3)
            return Color.red;
        if (item.Rarity == 2)
            return Color.blue;
        return Color.green;
    }

}
