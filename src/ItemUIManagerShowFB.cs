/*
 * Fills a shared item info panel with the FaBaoItem of the SlotFB on the same GameObject when
 * ShowItemInfo is called. Start finds the panel named ItemInfo under the grandparent, caches the
 * slot's item and collects the panel's Text children, inactive ones included.
 */
using UnityEngine;
using UnityEngine.UI;


public class ItemUIManagerShowFB : MonoBehaviour
{
    public GameObject infoPanel;
    public FaBaoItem fabaoItem;
    public Text[] text;
    // Start is called before the first frame update
    void Start()
    {
        infoPanel = transform.parent.parent.Find("ItemInfo").gameObject;
        fabaoItem = GetComponent<SlotFB>().slotFBItem;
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

    void RefreshInfo()
    {
        // Uses indices 1 to 6, so the panel needs at least seven Text children.
        text[1].text = fabaoItem.itemName;
        text[2].text = "攻击速度：+" + fabaoItem.attSpeed;
        text[3].text = "暴击伤害：+" + fabaoItem.baojishanghai;
        text[4].text = "系统之力：+" + fabaoItem.system;
        text[5].text = "暴击率：+" + fabaoItem.baojilv;
        text[6].text = "装备介绍：" + fabaoItem.itemInfo;
    }
}
