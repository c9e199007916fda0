/*
 * Gives the player a starting set of equipment by adding five ZhuangBeiItem assets to the bag and
 * redrawing the inventory.
 */
using UnityEngine;

public class GetSlot : MonoBehaviour
{
    public inventory zhuangbeiInventory;
    public ZhuangBeiItem item;
    public ZhuangBeiItem bangbangjian;
    public ZhuangBeiItem jinguangkuijia;
    public ZhuangBeiItem kuzi;
    public ZhuangBeiItem xie;
    public SkillItem Skill;
    public void GetSlotZB()
    {
        // Only item is checked, so all five are added together whenever item is absent from the
        // list; the inventory is redrawn either way.
        if (!zhuangbeiInventory.ZhuangBeiItemList.Contains(item))
        {
            zhuangbeiInventory.ZhuangBeiItemList.Add(item);
            zhuangbeiInventory.ZhuangBeiItemList.Add(bangbangjian);
            zhuangbeiInventory.ZhuangBeiItemList.Add(jinguangkuijia);
            zhuangbeiInventory.ZhuangBeiItemList.Add(kuzi);
            zhuangbeiInventory.ZhuangBeiItemList.Add(xie);

        }
        InventoryManager.RefreshItem();
    }
}
