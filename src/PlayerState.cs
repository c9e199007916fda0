/*
 * Holds the player's stats as public fields with starting values, and RefreshInfo writes ten of
 * them into the text array. Other scripts change the fields directly, as OfflineMgr does with
 * XiuWei; nothing here recomputes them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's stats. Current values are base values plus the temp bonuses of the equipped items
/// (SystemAddEnger sums them every frame); DataSave stores and restores every field.
/// </summary>
public class PlayerState : MonoBehaviour
{
    /// <summary>
    /// Needs at least ten Texts; RefreshInfo writes index 0 to 9 and throws on a shorter array.
    /// </summary>
    public Text[] text;

    public string Name = "";

    public double HP = 200;
    public double MaxHP = 200;
    public double baseHP = 200;
    public double tempHP;

    public double Attack = 20;
    public double baseattack = 20;
    public double tempAttack;

    public double Defan = 5;
    public double basedef = 5;
    public double tempDefan;

    public float CRIT = 5;  //暴击率，百分比
    public float baseCRIT = 5;
    public float tempCRIT;
    public float tempfbcrit;

    public double System = 10;  //系统之力，点击伤害
    public double baseSystem = 10;
    public double tempSystem;

    public double CRATT = 2;  //暴击伤害倍数
    public double baseCRATT = 2;
    public double tempCRATT;

    public float AttSpeed = 1;  //每秒攻击次数
    public float baseAttSpeed = 1;
    public float tempAttSpeed;

    public int XiuWei;
    public int MaxXiuWei = 1000;
    public int XiuweiSpeed = 1;

    public int lingShi;
    public int systemEnger;

    public int zbBaoDi;
    public int fbBaoDi;
    public int skillBaoDi;

    public int lingshi1speed, lingshi2speed, lingshi3speed, lingshi4speed, lingshi5speed, lingshi6speed;
    public int maxlingshi1, maxlingshi2, maxlingshi3, maxlingshi4, maxlingshi5, maxlingshi6;

    public double zbnum = 1;
    public double fbnum = 1;
    public double skillnum = 1;
    public int zblingshi = 1000;
    public int fblingshi = 1000;
    public int skilllingshi = 1000;

    /// <summary>
    /// HP shows as current over max, so HP 150 and MaxHP 200 read 150/200; XiuWei and the BaoDi
    /// counters are not shown here.
    /// </summary>
    public void RefreshInfo()            //更新信息
    {
        text[0].text = Name;
        text[1].text = "生命值：" + HP + "/" + MaxHP;
        text[2].text = "攻击力：" + Attack;
        text[3].text = "防御力：" + Defan;
        text[4].text = "暴击率：" + CRIT;
        text[5].text = "系统之力：" + System;
        text[6].text = "暴击伤害：" + CRATT;
        text[7].text = "攻击速度：" + AttSpeed;
        text[8].text = "灵石：" + lingShi;
        text[9].text = "系统能量：" + systemEnger;
    }
}
