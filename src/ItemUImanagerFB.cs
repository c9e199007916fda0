/*
 * Shows the details of the FaBao item in this slot. Start finds the ScriptManager-tagged object,
 * the ItemInfoFB panel three parents up, the SlotFB's item and every Text under the panel,
 * inactive ones included. ShowItemInfo then hands the item to ChangeEqumentFB, opens the panel and
 * fills in its texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUImanagerFB : MonoBehaviour
{
    public GameObject infoPanel;
    public FaBaoItem fabaoItem;
    public Text[] text;
    public GameObject playerFaBao;
    // Start is called before the first frame update
    void Start()
    {
        playerFaBao = GameObject.FindGameObjectWithTag("ScriptManager");
        infoPanel = transform.parent.parent.parent.Find("ItemInfoFB").gameObject;
        fabaoItem = gameObject.GetComponent<SlotFB>().slotFBItem;
        // RefreshInfo writes text[1] to text[8] and never text[0], so the panel needs at least
        // nine Text children in hierarchy order.
        text = infoPanel.GetComponentsInChildren<Text>(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowItemInfo()
    {
        playerFaBao.GetComponent<ChangeEqumentFB>().item = fabaoItem;
        infoPanel.SetActive(true);
        RefreshInfo();

    }
    void RefreshInfo()            //更新信息
    {
        text[1].text = fabaoItem.itemName;
        text[2].text = "攻击速度：+" + fabaoItem.attSpeed.ToString();
        text[3].text = "暴击伤害：+" + fabaoItem.baojishanghai.ToString();
        text[4].text = "系统之力：+" + fabaoItem.system.ToString();
        text[5].text = "暴击率：+" + fabaoItem.baojilv.ToString();
        text[6].text = "装备介绍：" + fabaoItem.itemInfo;
        text[7].text = "升级所需要灵石：" + fabaoItem.MaxJingYan.ToString();
        text[8].text = "当前灵石：" + playerFaBao.GetComponent<PlayerState>().lingShi.ToString();
    }
}
