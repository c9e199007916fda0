/*
 * Unequips an item from one of four equipment slots, returns it to the bag and undoes the stat
 * changes ChangeEqument made. Each public ChaiZhuangBei* entry point is refused during a challenge
 * and otherwise passes its slot to the shared ChaiZhuangBei helper.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelectEqument : MonoBehaviour
{

    public inventory ZhuangBeiBag;
    public Slot zhuangbeiJian;
    public Slot zhuangbeiKuiJia;
    public Slot zhuangbeiKuZi;
    public Slot zhuangbeiXie;
    public GameObject ZBItemoInfo;
    PlayerState player;
    GameCore gamecore;
    MessageUI message;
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
            ChaiZhuangBei(zhuangbeiJian);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸装备");
        }
    }
    public void ChaiZhuangBeiKuiJia()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(zhuangbeiKuiJia);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸装备");
        }
    }
    public void ChaiZhuangBeiKuZi()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(zhuangbeiKuZi);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸装备");
        }
    }
    public void ChaiZhuangBeiXie()
    {
        if (!gamecore.IsChallenge)
        {
            ChaiZhuangBei(zhuangbeiXie);
        }
        else
        {
            message.ShowMessage("当前正处于挑战当中，无法拆卸装备");
        }
    }
    void ChaiZhuangBei(Slot Item)
    {
        if (Item.slotZBItem != null)
        {
            // Keeps the bag free of duplicates: an item already listed is removed and re-added, so
            // it appears exactly once, at the end of the list.
            if (!ZhuangBeiBag.ZhuangBeiItemList.Contains(Item.slotZBItem))
            {
                ZhuangBeiBag.ZhuangBeiItemList.Add(Item.slotZBItem);
            }
            else
            {
                ZhuangBeiBag.ZhuangBeiItemList.Remove(Item.slotZBItem);
                ZhuangBeiBag.ZhuangBeiItemList.Add(Item.slotZBItem);
            }
            Item.slotImage.sprite = whiteimage;
            InventoryManager.RefreshItem();
            // The stats are subtracted using the slot's item, so this call has to come before the
            // slot is set to null.
            ChangePlayerState(Item.slotZBItem);
            Item.slotZBItem = null;
            ZBItemoInfo.SetActive(false);
            return;
        }
        message.ShowMessage("没有装备！！无法拆卸");
    }
    void ChangePlayerState(ZhuangBeiItem zbitem)
    {
        // Subtracts exactly what ChangeEqument.ChangePlayerState adds and recomputes MaxHP the
        // same way, so equipping and then unequipping an unchanged item cancel out.
        player.tempHP -= zbitem.hp;
        player.MaxHP = player.baseHP + player.tempHP;
        player.tempDefan -= zbitem.def;
        player.tempAttack -= zbitem.att;
        player.tempCRIT -= zbitem.baojilv;
        player.RefreshInfo();
    }
}
