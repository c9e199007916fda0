/*
 * Holds array snapshots of the three inventory lists so that the component itself can be
 * serialized with JsonUtility. SaveGame copies the lists; DataSave then writes this component to
 * the bag file and later reads the arrays back to refill the lists.
 */
using System;
using UnityEngine;

//存储数据转换的方法
[Serializable]
class ItemSavingData:MonoBehaviour
{
    private inventory zbbag;
    private inventoryFB fbbag;
    private inventorySkill skillbag;

    public ZhuangBeiItem[] zbitem;
    public FaBaoItem[] fabaoitem;
    public SkillItem[] skillitem;




    public int a;

    public void SaveGame()
    {
        zbbag = GetComponent<InventoryManager>().mybag;
        fbbag = GetComponent<InventoryManagerFB>().mybag;
        skillbag = GetComponent<InventoryManagerSkill>().mybag;

        // ToArray copies the list, so later changes to a bag do not alter the snapshot until
        // SaveGame runs again.
        zbitem = zbbag.ZhuangBeiItemList.ToArray();
        fabaoitem = fbbag.FaBaoItemList.ToArray();
        skillitem = skillbag.SkillItemList.ToArray();




    }
}
