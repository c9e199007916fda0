using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Skill version of the per-slot handler; it shows only the name and the description.
/// </summary>
public class ItemUIManagerShowSkill : MonoBehaviour
{
    public GameObject infoPanel;
    public SkillItem SkillItem;
    public Text[] text;
    // Start is called before the first frame update
    void Start()
    {
        infoPanel = transform.parent.parent.Find("ItemInfo").gameObject;
        // Read once in Start; later changes to slotSkillItem are not seen.
        SkillItem = GetComponent<SlotSkill>().slotSkillItem;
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
    /// Only indices 1 and 2 are written, so this panel needs at least three Text children.
    /// </summary>
    void RefreshInfo()
    {
        text[1].text = SkillItem.itemName;
        text[2].text = "装备介绍：" + SkillItem.itemInfo;
    }
}
