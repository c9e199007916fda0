/*
 * Rebuilds the skill grids from an inventorySkill's SkillItemList, sending each skill's slot to
 * the ShangHai, HuiFu, System or Other grid according to its SkillType. RefreshItem queues all
 * existing slots of the four grids for destruction and then calls CreatNewItem once per list
 * entry, so the grids follow the list. Both methods are static and read the grids, prefab and bag
 * through the shared instance, which Awake must have set before any outside call. OnEnable
 * rebuilds the grids on every enable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InventoryManagerSkill : MonoBehaviour
{
    /// <summary>
    /// Single shared instance for the static methods; a second Awake destroys only the new
    /// component, and the first one stays.
    /// </summary>
    static InventoryManagerSkill instance;
    public inventorySkill mybag;

    public GameObject slotSkillshanghaiGrid;
    public GameObject slotSkillhuifuGrid;
    public GameObject slotSkillsystemGrid;
    public GameObject slotSkillotherGrid;
    /// <summary>
    /// SlotSkill prefab cloned per skill; CreatNewItem writes slotSkillItem, slotImage and slotNum
    /// on each clone.
    /// </summary>
    public SlotSkill slotPrefab;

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
        // Awake has already set instance on this object before its first OnEnable, so the static
        // RefreshItem can run here.
        RefreshItem();
    }

    public static void CreatNewItem(SkillItem item)
    {
        SlotSkill newItem = null;
        if (item.SkillType == SkillType.ShangHai)
        {
            // The clone starts at the grid's world position and keeps it when parented.
            newItem = Instantiate(instance.slotPrefab, instance.slotSkillshanghaiGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotSkillshanghaiGrid.transform);
        }
        else if (item.SkillType == SkillType.HuiFu)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotSkillhuifuGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotSkillhuifuGrid.transform);
        }
        else if (item.SkillType == SkillType.System)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotSkillsystemGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotSkillsystemGrid.transform);
        }
        else if (item.SkillType == SkillType.Other)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotSkillotherGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotSkillotherGrid.transform);
        }
        // Only the item reference, icon, name and rarity color are set on the slot; the skill's
        // Damage, Defance and BeiShu stay on the item and are reached through slotSkillItem.
        newItem.slotSkillItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemName;
        newItem.slotNum.color = SetColor(item);
    }

    public static void RefreshItem()
    {
        // Destruction is deferred to frame end, so childCount is fixed during the loop and each
        // index from 0 to childCount-1 is queued once.
        for (var i = 0; i < instance.slotSkillshanghaiGrid.transform.childCount; i++)
        {
            if (instance.slotSkillshanghaiGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotSkillshanghaiGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotSkillhuifuGrid.transform.childCount; i++)
        {
            if (instance.slotSkillhuifuGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotSkillhuifuGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotSkillsystemGrid.transform.childCount; i++)
        {
            if (instance.slotSkillsystemGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotSkillsystemGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotSkillotherGrid.transform.childCount; i++)
        {
            if (instance.slotSkillotherGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotSkillotherGrid.transform.GetChild(i).gameObject);
        }

        // Skills are added in list order, each to the grid for its type.
        for (int i = 0; i < instance.mybag.SkillItemList.Count; i++)
        {
            CreatNewItem(instance.mybag.SkillItemList[i]);
        }
    }

    /// <summary>
    /// Rarity 4 yields yellow, 3 red and 2 blue; any other value, for example 0 or 1, yields green.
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
