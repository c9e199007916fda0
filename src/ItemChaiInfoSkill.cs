/*
 * Fires four skill slots through the GameCore component and draws their cooldowns as image fill.
 * Update raises each timer by elapsed time and copies it into the fillAmount of its Image. A
 * button method fires the skill through GameCore only when its slot holds a skill and its timer is
 * at least 1; otherwise it shows a MessageUI message. Start takes MessageUI and GameCore from this
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChaiInfoSkill : MonoBehaviour
{
    public SlotSkill shanghai;
    public Image shanghaiImage;
    public SlotSkill huixue;
    public Image huifuImage;
    public SlotSkill systemliliang;
    public Image systemImage;
    public SlotSkill othershuxing;
    public Image otherImage;
    public GameObject InfoPanel;
    public Text[] text;

    [HideInInspector]
    public double shanghaiTime = 1;
    [HideInInspector]
    public double huifuTime = 1;
    [HideInInspector]
    public double systemTime = 1;
    [HideInInspector]
    public double otherTime = 1;

    private MessageUI message;

    public GameCore scriptManager;
    // Start is called before the first frame update
    void Start()
    {
        message = GetComponent<MessageUI>();
        scriptManager = GetComponent<GameCore>();
    }

    // Update is called once per frame
    void Update()
    {
        // At 0.25 per second a timer at 0 reaches 1 after 4 seconds, while the fourth timer, at
        // 0.1, needs 10 seconds; the timers keep rising above 1, and fillAmount clamps the fill at
        // full.
        shanghaiTime += Time.deltaTime * 0.25;
        huifuTime += Time.deltaTime * 0.25;
        systemTime += Time.deltaTime * 0.25;
        otherTime += Time.deltaTime * 0.1;

        shanghaiImage.fillAmount = (float)shanghaiTime;
        huifuImage.fillAmount = (float)huifuTime;
        systemImage.fillAmount = (float)systemTime;
        otherImage.fillAmount = (float)otherTime;
    }
    public void ShowInfoPanelJian()
    {
        if (shanghai.slotSkillItem != null && shanghaiTime >= 1)
        {
            // The slot's Damage, Defance and BeiShu are passed to GameCore.SkillDamage in that
            // order.
            scriptManager.SkillDamage(shanghai.slotSkillItem.Damage, shanghai.slotSkillItem.Defance, shanghai.slotSkillItem.BeiShu);
        }
        else
        {
            // One message covers both a missing skill and a timer below 1.
            message.ShowMessage("当前无技能！！！或者技能还没有准备好");
        }
    }
    public void ShowInfoPanelKuiJia()
    {
        if (huixue.slotSkillItem != null && huifuTime >= 1)
        {
            scriptManager.SkillHuiFu(huixue.slotSkillItem.Damage, huixue.slotSkillItem.Defance, huixue.slotSkillItem.BeiShu);
        }
        else
        {
            message.ShowMessage("当前无技能！！！或者技能还没有准备好");
        }
    }
    public void ShowInfoPanelJianKuzi()
    {
        if (systemliliang.slotSkillItem != null && systemTime >= 1)
        {
            scriptManager.SkillSystem(systemliliang.slotSkillItem.Damage, systemliliang.slotSkillItem.Defance, systemliliang.slotSkillItem.BeiShu);
        }
        else
        {
            message.ShowMessage("当前无技能！！！或者技能还没有准备好");
        }
    }
    public void ShowInfoPanelXie()
    {
        if (othershuxing.slotSkillItem != null && otherTime >= 1)
        {
            // This skill passes only its Rarity to GameCore.SkillChongDian.
            scriptManager.SkillChongDian(othershuxing.slotSkillItem.Rarity);
        }
        else
        {
            message.ShowMessage("当前无技能！！！或者技能还没有准备好");
        }
    }

    void ShowInfo(SkillItem item)
    {
    }
}
