/*
 * Asset data for one FaBao: its name, icon and slot type, the four stats ChangeEqumentFB adds to
 * the player, and the level, price and Rarity that ADDLevel uses.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FaBao Item", menuName = "Inventory/FaBao Item")]
public class FaBaoItem : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int itemHeld;
    public FaBaoType FaBaoType;
    public float baojishanghai;
    public float attSpeed;
    public float system;
    public float baojilv;
    [TextArea]
    public string itemInfo;

    public int level = 1;
    public int MaxJingYan = 10;
    public int Rarity = 1;
}
