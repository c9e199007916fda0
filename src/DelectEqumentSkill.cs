/*
 * Unequips a skill from one of four skill slots back into SkillBag. The public methods map to
 * shanghai, huixue, Systemliliang and othershuxing in that order and are blocked during a
 * challenge. Unlike the other two unequip components, removing a skill changes no player stat.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelectEqumentSkill : MonoBehaviour
{

    public inventorySkill SkillBag;
    public SlotSkill shanghai;
    public SlotSkill huixue;
    public SlotSkill Systemliliang;
    public SlotSkill othershuxing;
    public GameObject SkillItemoInfo;
    private PlayerState player;
    private GameCore gamecore;
    private MessageUI message;
    public Sprite whiteimage;
    void Start()
    {
        player = GetComponent<PlayerState>();
        gamecore = GetComponent<GameCore>();
        message = GetComponent<MessageUI>();
    }
    public void ChaiZhuangBeiJian()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(shanghai);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸技能");
        }
    }
    public void ChaiZhuangBeiKuiJia()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(huixue);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸技能");
        }
    }
    public void ChaiZhuangBeiKuZi()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(Systemliliang);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸技能");
        }
    }
    public void ChaiZhuangBeiXie()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(othershuxing);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸技能");
        }
    }
    void ChaiZhuangBei(SlotSkill Item)
    {
        if (Item.slotSkillItem != null)
        {
            // Same duplicate guard as the other unequip helpers: the skill ends up listed once, at
            // the end of SkillItemList.
            if (!SkillBag.SkillItemList.Contains(Item.slotSkillItem))
            {
                SkillBag.SkillItemList.Add(Item.slotSkillItem);
            }
            else
            {
                SkillBag.SkillItemList.Remove(Item.slotSkillItem);
                SkillBag.SkillItemList.Add(Item.slotSkillItem);
            }
            Item.slotImage.sprite = whiteimage;
            InventoryManagerSkill.RefreshItem();
            // The called method's body is empty. ChangeEqumentSkill adds no skill values to the
            // player, so there is nothing to subtract.
            ChangePlayerState(Item.slotSkillItem);
            Item.slotSkillItem = null;
            SkillItemoInfo.SetActive(false);
            return;
        }
        // An empty slot only shows a message and changes nothing.
        message.ShowMessage("没有技能！！无法拆卸");
    }
    void ChangePlayerState(SkillItem skillitem)
    {
    }
}
