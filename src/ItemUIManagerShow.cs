using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Per-slot handler for the show lists; it finds the shared ItemInfo panel two levels up and fills
/// it with this slot's item.
/// </summary>
public class ItemUIManagerShow : MonoBehaviour
{
    public GameObject infoPanel;
    public ZhuangBeiItem zhuangbeiItem;
    public Text[] text;
    // Start is called before the first frame update
    void Start()
    {
        infoPanel = transform.parent.parent.Find("ItemInfo").gameObject;
        // Reads the item once in Start, so the slot's item must be set before then; CreatNewItem
        // sets it just after Instantiate, ahead of Start.
        zhuangbeiItem = GetComponent<Slot>().slotZBItem;
        // Inactive Text children are collected too, as the panel stays inactive until a slot is
        // clicked.
        text = infoPanel.GetComponentsInChildren<Text>(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowItemInfo()
    {
        infoPanel.SetActive(true);
        RefreshInfo();
    }

    /// <summary>
    /// Uses indices 1 to 6, so the panel needs at least seven Text children in this order.
    /// </summary>
    void RefreshInfo()
    {
        text[1].text = zhuangbeiItem.itemName;
        text[2].text = "生命值：+" + zhuangbeiItem.hp;
        text[3].text = "防御力：+" + zhuangbeiItem.def;
        text[4].text = "攻击力：+" + zhuangbeiItem.att;
        text[5].text = "暴击率：+" + zhuangbeiItem.baojilv;
        text[6].text = "装备介绍：" + zhuangbeiItem.itemInfo;
    }
}
