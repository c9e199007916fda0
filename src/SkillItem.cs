/*
 * Asset holding a skill's name, icon, count, type, numbers, description, level, upgrade cost and
 * rarity.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Skill Item", menuName = "Inventory/Skill Item")]
public class SkillItem : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int itemHeld;
    public SkillType SkillType;
    public int Damage;
    public int Defance;
    public int BeiShu;
    [TextArea] public string itemInfo;
    public int level = 1;  //等级
    /// <summary>
    /// The info panel shows this as the lingShi needed to upgrade.
    /// </summary>
    public int MaxJingYan = 10;  //最大经验
    public int Rarity = 1;    //物品稀有度
}
