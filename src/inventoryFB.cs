/*
 * Asset holding a list of FaBaoItem assets, created from the Inventory/FaBao Inventory menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New FaBao Inventory", menuName = "Inventory/FaBao Inventory")]
public class inventoryFB : ScriptableObject
{
    public List<FaBaoItem> FaBaoItemList = new List<FaBaoItem>();
}
