/*
 * Fills one grid with a slot for each entry of an inventoryFB's FaBaoItemList, without splitting
 * by type. Unlike InventoryManagerFB it keeps no shared instance, so each copy works on its own
 * fields. OnEnable clears and rebuilds the grid each time the component turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InventoryManagerFBShow : MonoBehaviour
{
    public inventoryFB mybag;

    public GameObject slotGrid;
    public SlotFB slotPrefab;

    void Awake()
    {

    }
    void OnEnable()
    {
        RefreshItem();
    }

    public void CreatNewItem(FaBaoItem item)
    {
        SlotFB newItem = Instantiate(slotPrefab, slotGrid.transform.position, Quaternion.identity);
        newItem.gameObject.transform.SetParent(slotGrid.transform);

        newItem.slotFBItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemName;
        newItem.slotNum.color = SetColor(item);
        // Logs each new slot's item name to the Unity console.
        print(newItem.slotNum.text);
    }

    public void RefreshItem()
    {
        // Destroy takes effect at frame end, so the count holds and each child index is reached
        // once.
        for (var i = 0; i < slotGrid.transform.childCount; i++)
        {
            if (slotGrid.transform.childCount == 0)
                break;
            Destroy(slotGrid.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < mybag.FaBaoItemList.Count; i++)
        {
            CreatNewItem(mybag.FaBaoItemList[i]);
        }
    }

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
