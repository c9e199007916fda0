/*
 * Shows the stats of whichever of four Slot objects is chosen in a shared info panel, or shows a
 * MessageUI message when that slot holds no item. Each public method checks its own slot,
 * activates the panel, collects the panel's Text children and hands the item to ShowInfo. Start
 * fetches MessageUI from this same GameObject, so it must be present there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChaiInfo : MonoBehaviour
{
    public Slot zbJian;
    public Slot zbKuiJia;
    public Slot zbKuZi;
    public Slot zbXie;

    public GameObject InfoPanel;
    /// <summary>
    /// Refilled on every show; ShowInfo writes indices 1 to 5, so the panel needs at least six
    /// active Text components in hierarchy order.
    /// </summary>
    public Text[] text;

    private MessageUI message;
    // Start is called before the first frame update
    void Start()
    {
        message = GetComponent<MessageUI>();
    }
    public void ShowInfoPanelJian()
    {
        if (zbJian.slotZBItem != null)
        {
            InfoPanel.SetActive(true);
            // Called after SetActive(true) and without includeInactive, so only Text objects
            // active at this point are collected.
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(zbJian.slotZBItem);
        }
        else
        {
            // This fixed message appears when zbJian has no item, and the panel is left as it was.
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelKuiJia()
    {
        if (zbKuiJia.slotZBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(zbKuiJia.slotZBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelJianKuzi()
    {
        if (zbKuZi.slotZBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(zbKuZi.slotZBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelXie()
    {
        if (zbXie.slotZBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(zbXie.slotZBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }

    void ShowInfo(ZhuangBeiItem item)
    {
        // Index 0 is not written here, so whatever that Text holds stays unchanged.
        text[1].text = item.itemName;
        text[2].text = "生命值：+" + item.hp;
        text[3].text = "防御力：+" + item.def;
        text[4].text = "攻击力：+" + item.att;
        text[5].text = "暴击率：+" + item.baojilv;
    }
}
