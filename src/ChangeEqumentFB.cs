/*
 * Equips the FaBaoItem held in item into one of four slots chosen by its FaBaoType, and upgrades
 * it with lingShi, following the same pattern as ChangeEqument. Equipping removes the item from
 * the bag's FaBaoItemList, adds its four stats to the player's temporary totals and clears item,
 * so callers must assign item again before the next call. A challenge in progress blocks equipping
 * but not upgrades.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeEqumentFB : MonoBehaviour
{
    public SlotFB playerzbJian;
    public SlotFB playerzbKuiJia;
    public SlotFB playerzbKuZi;
    public SlotFB playerzbXie;
    public FaBaoItem item;
    public inventoryFB bag;
    public GameObject infoPanel;
    private PlayerState player;
    private GameCore gamecore;
    private MessageUI message;

    /// <summary>
    /// Filled in Start from infoPanel's Text children, inactive ones included; RefreshInfo uses
    /// indices 1 to 8.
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
            // FB1 to FB4 map to the four slots in order. A FaBao whose own slot is occupied fails
            // every check and reaches the full-slot message, for example an FB3 item with
            // playerzbKuZi filled.
            if (playerzbJian.slotFBItem == null && item.FaBaoType == FaBaoType.FB1)
            {
                playerzbJian.slotFBItem = item;
                bag.FaBaoItemList.Remove(item);
                playerzbJian.slotImage.sprite = item.itemImage;
                ChangePlayerState(playerzbJian.slotFBItem);
                InventoryManagerFB.RefreshItem();
                infoPanel.SetActive(false);
                item = null;

            }
            else
            {
                if (playerzbKuiJia.slotFBItem == null && item.FaBaoType == FaBaoType.FB2)
                {
                    playerzbKuiJia.slotFBItem = item;
                    playerzbKuiJia.slotImage.sprite = item.itemImage;
                    ChangePlayerState(playerzbKuiJia.slotFBItem);
                    bag.FaBaoItemList.Remove(item);
                    InventoryManagerFB.RefreshItem();
                    infoPanel.SetActive(false);
                    item = null;
                }
                else
                {
                    if (playerzbKuZi.slotFBItem == null && item.FaBaoType == FaBaoType.FB3)
                    {
                        playerzbKuZi.slotFBItem = item;
                        playerzbKuZi.slotImage.sprite = item.itemImage;
                        ChangePlayerState(playerzbKuZi.slotFBItem);
                        bag.FaBaoItemList.Remove(item);
                        InventoryManagerFB.RefreshItem();
                        infoPanel.SetActive(false);
                        item = null;
                    }
                    else
                    {
                        if (playerzbXie.slotFBItem == null && item.FaBaoType == FaBaoType.FB4)
                        {
                            playerzbXie.slotFBItem = item;
                            playerzbXie.slotImage.sprite = item.itemImage;
                            ChangePlayerState(playerzbXie.slotFBItem);
                            bag.FaBaoItemList.Remove(item);
                            InventoryManagerFB.RefreshItem();
                            infoPanel.SetActive(false);
                            item = null;
                        }
                        else
                        {
                            message.ShowMessage("当前法宝栏已满，请前去拆卸法宝！！！");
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
    /// Unlike the equipment version, this touches no HP: attSpeed, system, baojishanghai and
    /// baojilv go into tempAttSpeed, tempSystem, tempCRATT and tempfbcrit, the same four fields
    /// DelectEqumentFB subtracts.
    /// </summary>
    void ChangePlayerState(FaBaoItem fbitem)
    {
        player.tempAttSpeed += fbitem.attSpeed;
        player.tempSystem += fbitem.system;
        player.tempCRATT += fbitem.baojishanghai;
        player.tempfbcrit+= fbitem.baojilv;
        player.RefreshInfo();
    }

    public void ADDLevel()
    {
        // lingShi equal to the price is enough. The old price is paid and then raised by 1000
        // times the new level, so an item at the asset defaults of level 1 and MaxJingYan 10
        // becomes level 2 with MaxJingYan 2010.
        if (player.lingShi>=item.MaxJingYan)
        {
            item.level++;
            player.lingShi -= item.MaxJingYan;
            if (item.FaBaoType == FaBaoType.FB1)
            {
                // Attack speed grows by a tenth of Rarity per level, so Rarity 3 adds 0.3. The
                // other types add Rarity unscaled to baojishanghai, system or baojilv.
                item.attSpeed += (item.Rarity) * 0.1f;
                item.MaxJingYan += 1000 * item.level;
            }
            else
            {
                if (item.FaBaoType == FaBaoType.FB2)
                {
                    item.baojishanghai+= (item.Rarity) ;
                    item.MaxJingYan += 1000 * item.level;
                }
                else
                {
                    if (item.FaBaoType == FaBaoType.FB3)
                    {
                        item.system+= (item.Rarity);
                        item.MaxJingYan += 1000 * item.level;
                    }
                    else
                    {
                        if (item.FaBaoType == FaBaoType.FB4)
                        {
                            item.baojilv += (item.Rarity );
                            item.MaxJingYan += 1000 * item.level;
                        }
                    }
                }

            }

            RefreshInfo();
        }
    }
    /// <summary>
    /// Writes the current item and the player's remaining lingShi into Text indices 1 to 8; index 0
    /// is left as it is.
    /// </summary>
    void RefreshInfo()
    {
        text[1].text = item.itemName;
        text[2].text = "暴击伤害：+" + item.baojishanghai.ToString();
        text[3].text = "攻击速度：+" + item.attSpeed.ToString();
        text[4].text = "系统之力：+" + item.system.ToString();
        text[5].text = "暴击率：+" + item.baojilv.ToString();
        text[6].text = "等级：" + item.level.ToString();
        text[7].text = "升级所需要灵石：" + item.MaxJingYan.ToString();
        text[8].text = "当前灵石：" + player.lingShi.ToString();
    }
}
