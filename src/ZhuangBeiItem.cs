/*
 * Asset for one equipment item: name, icon, count, type, the float stats att, hp, def and baojilv,
 * a description, level, upgrade cost and rarity. It can be created from the Inventory menu.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "ZhuangBei Item", menuName = "Inventory/ZhuangBei Item")]
public class ZhuangBeiItem : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int itemHeld;
    public ZhuangBeiType zhuangbeiType;
    public float att;
    public float hp;
    public float def;
    public float baojilv;
    [TextArea] public string itemInfo;
    public int level = 1;  //等级
    public int MaxJingYan = 10;  //最大经验
    public int Rarity = 1; //物品稀有度
}
