/*
 * Asset holding a list of ZhuangBeiItem assets, created from the Inventory/ZhuangBei Inventory
 * menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Inventory", menuName = "Inventory/ZhuangBei Inventory")]
public class inventory : ScriptableObject
{
    public List<ZhuangBeiItem> ZhuangBeiItemList = new List<ZhuangBeiItem>();
}
