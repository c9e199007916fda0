/*
 * Equips the ZhuangBeiItem held in item into one of four player slots, moving it out of the bag
 * and adding its stats to the player's temporary totals, and upgrades that item with lingShi.
 * Callers must assign item before calling ChangeZhuangBei or ADDLevel, and a successful equip
 * clears it again. Equipping is refused while GameCore reports a challenge, but upgrading is not.
 * DelectEqument subtracts the same fields on unequip, so both sides must stay in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeEqument : MonoBehaviour
{
    public Slot playerzbJian;
    public Slot playerzbKuiJia;
    public Slot playerzbKuZi;
    public Slot playerzbXie;
    public ZhuangBeiItem item;
    public inventory bag;
    public GameObject infoPanel;
    private MessageUI message;
    private PlayerState player;
    private GameCore gamecore;
    /// <summary>
    /// Holds every Text under infoPanel, inactive ones included, in hierarchy order. RefreshInfo
    /// writes to indices 1 through 8, so the panel needs at least nine.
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
            // Slots are tried in the order Jian, KuiJia, KuZi, Xie, and each needs both an empty
            // slot and a matching type. An item whose matching slot is occupied ends at the
            // full-slot message: a KuiJia item with playerzbKuiJia filled fails the first check on
            // type, the second on the slot, and the last two on type.
            if (playerzbJian.slotZBItem == null && item.zhuangbeiType == ZhuangBeiType.Jian)
            {
                playerzbJian.slotZBItem = item;
                playerzbJian.slotImage.sprite = item.itemImage;
            //装备时删下列表中对应物品
            bag.ZhuangBeiItemList.Remove(item);
            ChangePlayerState(playerzbJian.slotZBItem);
            InventoryManager.RefreshItem();
                infoPanel.SetActive(false);
            item = null;
            return;
            }
            else
            {
                if (playerzbKuiJia.slotZBItem == null && item.zhuangbeiType == ZhuangBeiType.KuiJia)
                {
                    playerzbKuiJia.slotZBItem = item;
                    playerzbKuiJia.slotImage.sprite = item.itemImage;
            //装备时删下列表中对应物品
            ChangePlayerState(playerzbKuiJia.slotZBItem);
                    bag.ZhuangBeiItemList.Remove(item);
                    InventoryManager.RefreshItem();
                    infoPanel.SetActive(false);
                    item = null;
                    return;
                }
                else
                {
                    if (playerzbKuZi.slotZBItem == null && item.zhuangbeiType ==ZhuangBeiType.KuZi)
                    {
                        playerzbKuZi.slotZBItem = item;
                        playerzbKuZi.slotImage.sprite = item.itemImage;
            //装备时删下列表中对应物品
            ChangePlayerState(playerzbKuZi.slotZBItem);
                        bag.ZhuangBeiItemList.Remove(item);
                        InventoryManager.RefreshItem();
                        infoPanel.SetActive(false);
                        item = null;
                        return;
                    }
                    else
                    {
                        if (playerzbXie.slotZBItem == null && item.zhuangbeiType == ZhuangBeiType.Xie)
                        {
                            playerzbXie.slotZBItem = item;
                            playerzbXie.slotImage.sprite = item.itemImage;
                            //装备时删下列表中对应物品
                            ChangePlayerState(playerzbXie.slotZBItem);
                            bag.ZhuangBeiItemList.Remove(item);
                            InventoryManager.RefreshItem();
                            infoPanel.SetActive(false);
                            item = null;
                        }
                        else
                        {
                            message.ShowMessage("当前装备栏已满，请前去拆卸装备！！！");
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
    /// Adds the item's stats to the player's temporary totals and rebuilds MaxHP from baseHP plus
    /// tempHP. Example: baseHP 100, tempHP 20 and an item with hp 15 give tempHP 35 and MaxHP 135.
    /// </summary>
    void ChangePlayerState(ZhuangBeiItem zbitem)
    {
        player.tempHP += zbitem.hp;
        player.MaxHP = player.baseHP + player.tempHP;
        player.tempDefan += zbitem.def;
        player.tempAttack += zbitem.att;
        player.tempCRIT += zbitem.baojilv;
        player.RefreshInfo();
    }

    /// <summary>
    /// Having exactly MaxJingYan currency is enough to upgrade.
    /// </summary>
    public void ADDLevel()
    {
        // level++ runs first, then lingShi pays the old MaxJingYan, and only then does the price
        // grow by 1000 times the new level.
        if (player.lingShi>=item.MaxJingYan)
        {
            item.level++;
            player.lingShi -= item.MaxJingYan;
            // Each type grows one stat from Rarity: att by Rarity, def by 3 times Rarity, hp by 5
            // times Rarity, and baojilv by Rarity. An item of none of these types still gains the
            // level and pays, but no stat or price changes.
            if (item.zhuangbeiType == ZhuangBeiType.Jian )
            {
                item.att += item.Rarity;
                // Example: with level 1, MaxJingYan 10 and lingShi 50, the result is level 2,
                // lingShi 40 and a price of 10 + 2000 = 2010; the next upgrade costs 2010 and
                // raises the price to 5010.
                item.MaxJingYan += 1000 * item.level;
            }
            else
            {
                if (item.zhuangbeiType == ZhuangBeiType.KuiJia)
                {
                    item.def += (item.Rarity) * 3;
                    item.MaxJingYan += 1000 * item.level;
                }
                else
                {
                    if (item.zhuangbeiType == ZhuangBeiType.KuZi)
                    {
                        item.hp += (item.Rarity) * 5;
                        item.MaxJingYan += 1000 * item.level;
                    }
                    else
                    {
                        if (item.zhuangbeiType == ZhuangBeiType.Xie)
                        {
                            item.baojilv += item.Rarity;
                            item.MaxJingYan += 1000 * item.level;
                        }
                    }
                }

            }

            // Runs only after a successful upgrade; with too little lingShi nothing changes and no
            // message is shown.
            RefreshInfo();
        }
    }
    private void RefreshInfo()
    {
        text[1].text = item.itemName;
        text[2].text = "生命值：+" + item.hp.ToString();
        text[3].text = "防御力：+" + item.def.ToString();
        text[4].text = "攻击力：+" + item.att.ToString();
        text[5].text = "暴击率：+" + item.baojilv.ToString();
        text[6].text = "等级：" + item.level.ToString();
        text[7].text = "升级所需要灵石："+item.MaxJingYan.ToString();
        text[8].text = "当前灵石："+player.lingShi.ToString();
    }
}
