/*
 * Equips the SkillItem held in item into one of four skill slots matched by SkillType, and
 * upgrades it with lingShi, following the same pattern as the equipment and FaBao versions.
 * Equipping moves the item from the bag's SkillItemList into the slot and clears item. Unlike
 * those versions, it adds no stats to the player and only asks PlayerState to redraw. Upgrades
 * change only the item's own Damage, level and price.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeEqumentSkill : MonoBehaviour
{
    public SlotSkill playershanghai;
    public SlotSkill playerhuixue;
    public SlotSkill playerSystem;
    public SlotSkill playerOther;
    public SkillItem item;
    public inventorySkill bag;
    public GameObject infoPanel;
    private MessageUI message;
    private PlayerState player;
    private GameCore gamecore;
    private EnemyState enemy;
    /// <summary>
    /// Filled from infoPanel's Text children, inactive ones included. RefreshInfo writes only
    /// indices 1, 3, 4 and 5 and leaves the others untouched.
    /// </summary>
    Text[] text;
    void Start()
    {
        message = GetComponent<MessageUI>();
        player = GetComponent<PlayerState>();
        gamecore = GetComponent<GameCore>();
        text = infoPanel.GetComponentsInChildren<Text>(true);
    }

    public void ChangeZhuangBei()
    {
        if (!gamecore.IsChallenge)
        {
            // Slots are tried in the order ShangHai, HuiFu, System, Other; a skill whose matching
            // slot is filled fails all four checks and gets the full-slot message.
            if (playershanghai.slotSkillItem == null && item.SkillType == SkillType.ShangHai)
            {
                playershanghai.slotSkillItem = item;
                bag.SkillItemList.Remove(item);
                playershanghai.slotImage.sprite = item.itemImage;
                ChangePlayerState(playershanghai.slotSkillItem);
                InventoryManagerSkill.RefreshItem();
                infoPanel.SetActive(false);
                item = null;

            }
            else
            {
                if (playerhuixue.slotSkillItem == null && item.SkillType == SkillType.HuiFu)
                {
                    playerhuixue.slotSkillItem = item;
                    playerhuixue.slotImage.sprite = item.itemImage;
                    ChangePlayerState(playerhuixue.slotSkillItem);
                    bag.SkillItemList.Remove(item);
                    InventoryManagerSkill.RefreshItem();
                    infoPanel.SetActive(false);
                    item = null;
                }
                else
                {
                    if (playerSystem.slotSkillItem == null && item.SkillType == SkillType.System)
                    {
                        playerSystem.slotSkillItem = item;
                        playerSystem.slotImage.sprite = item.itemImage;
                        ChangePlayerState(playerSystem.slotSkillItem);
                        bag.SkillItemList.Remove(item);
                        InventoryManagerSkill.RefreshItem();
                        infoPanel.SetActive(false);
                        item = null;
                    }
                    else
                    {
                        if (playerOther.slotSkillItem == null && item.SkillType == SkillType.Other)
                        {
                            playerOther.slotSkillItem = item;
                            playerOther.slotImage.sprite = item.itemImage;
                            ChangePlayerState(playerOther.slotSkillItem);
                            bag.SkillItemList.Remove(item);
                            InventoryManagerSkill.RefreshItem();
                            infoPanel.SetActive(false);
                            item = null;
                        }
                        else
                        {
                            message.ShowMessage("当前技能栏已满，请前去拆卸技能！！！");
                        }
                    }
                }
            }
        }
        else
        {
            message.ShowMessage("正在处于挑战当中!!");
        }

    }

    /// <summary>
    /// Adds none of the skill's values to any player field; it only refreshes the player's
    /// displayed info.
    /// </summary>
    void ChangePlayerState(SkillItem skillitem)
    {
        player.RefreshInfo();
    }

    /// <summary>
    /// When the 灵石 reach the cost: raises the level, pays the cost, adds Rarity to the skill's
    /// Damage, raises the next cost by 1000 times the new level and redraws the panel.
    /// </summary>
    public void ADDLevel()
    {
        if (player.lingShi >= item.MaxJingYan)
        {
            item.level++;
            player.lingShi -= item.MaxJingYan;
            item.Damage += item.Rarity;
            // Example: with level 1, MaxJingYan 10, Rarity 2 and lingShi 15, the upgrade leaves
            // level 2, lingShi 5, Damage up by 2, and a next price of 10 + 2000 = 2010.
            item.MaxJingYan += 1000 * item.level;
            RefreshInfo();
        }
    }
    /// <summary>
    /// Redraws only the name, level, price and the player's lingShi; Damage is not shown on this
    /// panel.
    /// </summary>
    void RefreshInfo()
    {
        text[1].text = item.itemName;
        text[3].text = "等级：" + item.level.ToString();
        text[4].text = "升级所需要灵石：" + item.MaxJingYan.ToString();
        text[5].text = "当前灵石：" + player.lingShi.ToString();
    }
}
