/*
 * Shows the stats of one of four SlotFB slots in a shared info panel, or a MessageUI message when
 * the chosen slot has no item. Each public method tests its slot, turns the panel on, gathers its
 * active Text children and passes the item to ShowInfo, which writes the name and four stats.
 * Start reads MessageUI from this GameObject, so the methods rely on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChaiInfoFB : MonoBehaviour
{
    public SlotFB fabao1;
    public SlotFB fabao2;
    public SlotFB fabao3;
    public SlotFB fabao4;

    public GameObject InfoPanel;
    public Text[] text;

    private MessageUI message;
    // Start is called before the first frame update
    void Start()
    {
        message = GetComponent<MessageUI>();
    }
    public void ShowInfoPanelJian()
    {
        if (fabao1.slotFBItem != null)
        {
            InfoPanel.SetActive(true);
            // The panel is activated first because GetComponentsInChildren without includeInactive
            // skips inactive Text objects.
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(fabao1.slotFBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelKuiJia()
    {
        if (fabao2.slotFBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(fabao2.slotFBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelJianKuzi()
    {
        if (fabao3.slotFBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(fabao3.slotFBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }
    public void ShowInfoPanelXie()
    {
        if (fabao4.slotFBItem != null)
        {
            InfoPanel.SetActive(true);
            text = InfoPanel.GetComponentsInChildren<Text>();
            ShowInfo(fabao4.slotFBItem);
        }
        else
        {
            message.ShowMessage("当前无装备！！！");
        }
    }

    /// <summary>
    /// Writes indices 1 to 5 and leaves index 0 alone, so the panel needs at least six Text
    /// children.
    /// </summary>
    void ShowInfo(FaBaoItem item)
    {
        text[1].text = item.itemName;
        text[2].text = "攻击速度：+" + item.attSpeed;
        text[3].text = "暴击伤害：+" + item.baojishanghai;
        text[4].text = "系统之力：+" + item.system;
        text[5].text = "暴击率：+" + item.baojilv;
    }
}
