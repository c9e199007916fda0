/*
 * Slot holding a skill; ItemUImanagerSkill reads slotSkillItem in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotSkill : MonoBehaviour
{
    public SkillItem slotSkillItem;
    public Image slotImage;
    public Text slotNum;

}
