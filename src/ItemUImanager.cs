using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Slot handler in the inventory grids; it shows stats and marks this item as the pick for
/// ChangeEqument.
/// </summary>
public class ItemUImanager : MonoBehaviour
{
    public GameObject infoPanel;
    public ZhuangBeiItem zhuangbeiItem;
    public Text[] text;
    public GameObject playerZhuangBei;
    // Start is called before the first frame update
    void Start()
    {
        // Needs exactly one object tagged ScriptManager that also holds a ChangeEqument component.
        playerZhuangBei = GameObject.FindGameObjectWithTag("ScriptManager");
        // Three levels up, one more than the show lists, because the category grids sit one level
        // deeper.
        infoPanel = transform.parent.parent.parent.Find("ItemInfo").gameObject;
        zhuangbeiItem = GetComponent<Slot>().slotZBItem;
        text = infoPanel.GetComponentsInChildren<Text>(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowItemInfo()
    {
        // Set before the panel opens, so an equip action from the panel acts on the item shown
        // last.
        playerZhuangBei.GetComponent<ChangeEqument>().item = zhuangbeiItem;
        infoPanel.SetActive(true);
        RefreshInfo();
    }

    /// <summary>
    /// Uses indices 1 to 8, so the panel needs at least nine Text children in this order.
    /// </summary>
    void RefreshInfo()
    {
        text[1].text = zhuangbeiItem.itemName;
        text[2].text = "生命值：+" + zhuangbeiItem.hp;
        text[3].text = "防御力：+" + zhuangbeiItem.def;
        text[4].text = "攻击力：+" + zhuangbeiItem.att;
        text[5].text = "暴击率：+" + zhuangbeiItem.baojilv;
        text[6].text = "装备介绍：" + zhuangbeiItem.itemInfo;
        text[7].text = "升级所需要灵石：" + zhuangbeiItem.MaxJingYan.ToString();
        text[8].text = "当前灵石：" + playerZhuangBei.GetComponent<PlayerState>().lingShi.ToString();
    }
}
