using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset holding a list of SkillItem assets, created from the Inventory/Skill Inventory menu.
/// </summary>
[CreateAssetMenu(fileName = "Skill Inventory", menuName = "Inventory/Skill Inventory")]
public class inventorySkill : ScriptableObject
{
    public List<SkillItem> SkillItemList = new List<SkillItem>();
}
