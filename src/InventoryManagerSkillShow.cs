/*
 * Lists every skill of an inventorySkill's SkillItemList in one grid, without splitting by
 * SkillType. It has no shared instance, so each copy uses its own bag, grid and prefab. OnEnable
 * clears and refills the grid whenever the component turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InventoryManagerSkillShow : MonoBehaviour
{
    public inventorySkill mybag;

    public GameObject slotGrid;
    public SlotSkill slotPrefab;

    void Awake()
    {

    }
    void OnEnable()
    {
        RefreshItem();
    }

    public void CreatNewItem(SkillItem item)
    {
        // Placed at the grid's world position, which parenting keeps.
        SlotSkill newItem = Instantiate(slotPrefab, slotGrid.transform.position, Quaternion.identity);
        newItem.gameObject.transform.SetParent(slotGrid.transform);

        newItem.slotSkillItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemName;
        newItem.slotNum.color = SetColor(item);
    }

    public void RefreshItem()
    {
        // Because Destroy runs at frame end, childCount holds steady and every child index is
        // reached.
        for (var i = 0; i < slotGrid.transform.childCount; i++)
        {
            if (slotGrid.transform.childCount == 0)
                break;
            Destroy(slotGrid.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < mybag.SkillItemList.Count; i++)
        {
            CreatNewItem(mybag.SkillItemList[i]);
        }
    }

    /// <summary>
    /// 4 maps to yellow, 3 to red, 2 to blue and the rest to green.
    /// </summary>
    static Color SetColor(SkillItem item)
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
