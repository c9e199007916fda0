/*
 * Unequips a FaBao from one of its four slots back into FaBaoBag and subtracts its stats from the
 * player. The four public methods keep the equipment-style names but map to fabao1 through fabao4
 * in order, and all are blocked during a challenge.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelectEqumentFB : MonoBehaviour
{

    public inventoryFB FaBaoBag;
    public SlotFB fabao1;
    public SlotFB fabao2;
    public SlotFB fabao3;
    public SlotFB fabao4;
    public GameObject FBItemoInfo;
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
            ChaiZhuangBei(fabao1);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸法宝");
        }
    }
    public void ChaiZhuangBeiKuiJia()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(fabao2);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸法宝");
        }
    }
    public void ChaiZhuangBeiKuZi()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(fabao3);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸法宝");
        }
    }
    public void ChaiZhuangBeiXie()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(fabao4);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸法宝");
        }
    }
    void ChaiZhuangBei(SlotFB Item)
    {
        if (Item.slotFBItem != null)
        {
            // Re-adding after a removal leaves the FaBao listed once, moved to the end, instead of
            // duplicating it.
            if (!FaBaoBag.FaBaoItemList.Contains(Item.slotFBItem))
            {
                FaBaoBag.FaBaoItemList.Add(Item.slotFBItem);
            }
            else
            {
                FaBaoBag.FaBaoItemList.Remove(Item.slotFBItem);
                FaBaoBag.FaBaoItemList.Add(Item.slotFBItem);
            }
            // Resets the slot to whiteimage and refreshes the bag UI before the stats are removed
            // and the info panel is hidden.
            Item.slotImage.sprite = whiteimage;
            InventoryManagerFB.RefreshItem();
            // Reads the FaBao from the slot, so it has to come before slotFBItem is cleared.
            ChangePlayerState(Item.slotFBItem);
            Item.slotFBItem = null;
            FBItemoInfo.SetActive(false);
            return;
        }
        // Reached only when the slot was already empty; nothing else changes.
        message.ShowMessage("没有法宝！！无法拆卸");
    }
    /// <summary>
    /// Mirrors ChangeEqumentFB.ChangePlayerState field for field, with subtraction; no HP value is
    /// involved.
    /// </summary>
    void ChangePlayerState(FaBaoItem fbitem)
    {
        player.tempAttSpeed -= fbitem.attSpeed;
        player.tempSystem -= fbitem.system;
        player.tempCRATT -= fbitem.baojishanghai;
        player.tempfbcrit -= fbitem.baojilv;
        player.RefreshInfo();
    }
}
