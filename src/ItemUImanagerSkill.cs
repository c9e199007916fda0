/*
 * Shows the details of the skill in this slot. Start finds the ScriptManager-tagged object, the
 * ItemInfoSkill panel three parents up, the SlotSkill's item and every Text under the panel.
 * ShowItemInfo passes the skill to ChangeEqumentSkill, opens the panel and fills in its texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUImanagerSkill : MonoBehaviour
{
    public GameObject infoPanel;
    public SkillItem SkillItem;
    public Text[] text;
    public GameObject playerFaBao;
    // Start is called before the first frame update
    void Start()
    {
        playerFaBao = GameObject.FindGameObjectWithTag("ScriptManager");
        infoPanel = transform.parent.parent.parent.Find("ItemInfoSkill").gameObject;
        SkillItem = gameObject.GetComponent<SlotSkill>().slotSkillItem;
        // Inactive Text children are included so the indices stay the same while the panel is
        // hidden; RefreshInfo uses text[1] to text[5].
        text = infoPanel.GetComponentsInChildren<Text>(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowItemInfo()
    {
        playerFaBao.GetComponent<ChangeEqumentSkill>().item = SkillItem;
        infoPanel.SetActive(true);
        RefreshInfo();

    }
    void RefreshInfo()            //更新信息
    {
        text[1].text = SkillItem.itemName;
        text[2].text = "技能介绍：" + SkillItem.itemInfo;
        text[3].text = "等级：" + SkillItem.level.ToString();
        text[4].text = "升级所需要灵石：" + SkillItem.MaxJingYan.ToString();
        text[5].text = "当前灵石：" + playerFaBao.GetComponent<PlayerState>().lingShi.ToString();

    }
}
