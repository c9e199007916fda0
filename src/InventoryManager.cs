/*
 * Rebuilds an equipment grid UI from the inventory asset's ZhuangBeiItemList, placing each item's
 * slot under one of four grid objects chosen by its zhuangbeiType. RefreshItem first destroys
 * every existing slot child of the four grids, then calls CreatNewItem for each list entry in
 * order, so the grids mirror the list after each call. Both methods are static and go through the
 * shared instance, so they can run only after some InventoryManager has run Awake. OnEnable
 * triggers a rebuild each time the component is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[SerializeField]
public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Single shared instance that the static CreatNewItem and RefreshItem read all their fields
    /// from, so every static call goes through the component that woke first.
    /// </summary>
    static InventoryManager instance;
    /// <summary>
    /// RefreshItem reads ZhuangBeiItemList from this asset; nothing here changes the list.
    /// </summary>
    public inventory mybag;

    public GameObject slotJianGrid;
    public GameObject slotKuiJiaGrid;
    public GameObject slotKuZiGrid;
    public GameObject slotXieGrid;
    /// <summary>
    /// Prefab cloned once per item; CreatNewItem writes to its slotImage and slotNum, so both must
    /// be set on the prefab.
    /// </summary>
    public Slot slotPrefab;

    void Awake()
    {
        // A second copy removes only this component, not its GameObject, and the first copy stays
        // the instance.
        if (instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }
    void OnEnable()
    {
        // On first enable this runs after Awake on the same object, so instance is already set;
        // re-enabling the panel rebuilds it from the current list.
        RefreshItem();
    }

    public static void CreatNewItem(ZhuangBeiItem item)
    {
        Slot newItem = null;
        if (item.zhuangbeiType == ZhuangBeiType.Jian)
        {
            // The clone is made at the grid's world position and then parented; SetParent with its
            // default keeps that world position.
            newItem = Instantiate(instance.slotPrefab, instance.slotJianGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotJianGrid.transform);
        }
        else if (item.zhuangbeiType == ZhuangBeiType.KuiJia)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotKuiJiaGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotKuiJiaGrid.transform);
        }
        else if (item.zhuangbeiType == ZhuangBeiType.KuZi)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotKuZiGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotKuZiGrid.transform);
        }
        else if (item.zhuangbeiType == ZhuangBeiType.Xie)
        {
            newItem = Instantiate(instance.slotPrefab, instance.slotXieGrid.transform.position, Quaternion.identity);
            newItem.gameObject.transform.SetParent(instance.slotXieGrid.transform);
        }
        // The slot keeps a reference to the item; slotNum shows the item's name in the color
        // SetColor picks.
        newItem.slotZBItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNum.text = item.itemName;
        newItem.slotNum.color = SetColor(item);
    }

    public static void RefreshItem()
    {
        // Destroy is deferred to the end of the frame, so childCount does not drop during the loop
        // and the index reaches every child once; for example, three children are queued at
        // indices 0, 1 and 2.
        for (var i = 0; i < instance.slotJianGrid.transform.childCount; i++)
        {
            if (instance.slotJianGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotJianGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotKuiJiaGrid.transform.childCount; i++)
        {
            if (instance.slotKuiJiaGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotKuiJiaGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotKuZiGrid.transform.childCount; i++)
        {
            if (instance.slotKuZiGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotKuZiGrid.transform.GetChild(i).gameObject);
        }
        for (var i = 0; i < instance.slotXieGrid.transform.childCount; i++)
        {
            if (instance.slotXieGrid.transform.childCount == 0)
                break;
            Destroy(instance.slotXieGrid.transform.GetChild(i).gameObject);
        }

        // New slots are added in list order while the old ones are only queued for destruction, so
        // for the rest of this frame each grid holds both old and new children.
        for (int i = 0; i < instance.mybag.ZhuangBeiItemList.Count; i++)
        {
            CreatNewItem(instance.mybag.ZhuangBeiItemList[i]);
        }
    }

    /// <summary>
    /// Maps Rarity to a label color: 4 is yellow, 3 red, 2 blue, and any other value, such as 1 or
    /// 5, green.
    /// </summary>
    static Color SetColor(ZhuangBeiItem item)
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
