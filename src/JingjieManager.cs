/*
 * Tracks the player's cultivation realm. In Start, GetJingJie fills JingJie with realm names, and
 * currentJingjie indexes into that list for display. Every second, AddXiuWei adds XiuweiSpeed to
 * player.XiuWei. DuJie spends MaxXiuWei of it to move up one realm, which raises the next
 * requirement and the player's base stats. The list must be built before the first lookup, and
 * currentJingjie has to stay within its bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public class JingjieManager : MonoBehaviour
{
    private PlayerState player;

    /// <summary>
    /// GetJingJie appends 379 names: 28 realms of ten ranks each, followed by 99 ranks of the last
    /// realm.
    /// </summary>
    public List<string> JingJie = new List<string>();

    public Text jingjieNum;
    public Text Xiuwei;

    /// <summary>
    /// Index into JingJie. It must stay between 0 and the list's last index, because Start and
    /// Update index with it directly.
    /// </summary>
    public int currentJingjie;

    void Start()
    {
        // Must come before the JingJie lookup below, which needs a filled list.
        GetJingJie();
        player = GetComponent<PlayerState>();
        jingjieNum.text = JingJie[currentJingjie];
        message = GetComponent<MessageUI>();
    }

    void Update()
    {
        jingjieNum.text = JingJie[currentJingjie];
        Xiuwei.text = player.XiuWei + "/" + player.MaxXiuWei;
        AddXiuWei();
    }

    void GetJingJie()
    {
        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("练气期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("筑基期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("金丹期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("元婴期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("化神期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("合体期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("洞虚期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("大乘期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("渡劫期" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("人仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("地仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("天仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("真仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("金仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("玄仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("太乙真仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("太乙金仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("太乙玄仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("大罗金仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("准圣" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("天圣人" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("天道圣人" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("大道圣人" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("九天玄仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("罗天上仙" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("仙君" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("仙王" + i + "阶");
        }

        for (int i = 1; i < 11; i++)
        {
            JingJie.Add("仙帝" + i + "阶");
        }

        // This final loop runs from 1 to 99, so the last realm has 99 ranks instead of ten.
        for (int i = 1; i < 100; i++)
        {
            JingJie.Add("仙尊" + i + "阶");
        }
    }

    public void DuJie()
    {
        // At the last index nothing happens, and no message is shown.
        if (currentJingjie < JingJie.Count - 1)
        {
            if (player.XiuWei >= player.MaxXiuWei)
            {
                // Surplus XiuWei carries over. For example, 1500 against a requirement of 1000
                // leaves 500.
                player.XiuWei -= player.MaxXiuWei;
                currentJingjie++;
                // From index 100 on, each step raises the requirement ten times faster. Reaching
                // index 5 adds 5000, and reaching 120 adds 1,200,000.
                if (currentJingjie >= 100)
                {
                    player.MaxXiuWei += currentJingjie * 10000;
                }
                else
                {
                    player.MaxXiuWei += currentJingjie * 1000;
                }

                player.baseSystem += 1;
                // Stat gains scale with the new index. For example, reaching index 5 adds 50
                // baseHP, 5 basedef and 10 baseattack.
                player.baseHP += currentJingjie * 10;
                player.basedef += currentJingjie;
                player.baseattack += currentJingjie * 2;
                player.XiuweiSpeed += 1;
            }
            else
            {
                message.ShowMessage("修为不够，无法渡劫");
            }
        }
    }

    private float addTime;

    public void AddXiuWei()
    {
        addTime += Time.deltaTime;
        // The timer resets to 0 instead of subtracting 1, so any overshoot is lost. For example,
        // frames of 0.6 s and 0.5 s trigger one gain and drop 0.1 s.
        if (addTime >= 1)
        {
            player.XiuWei += player.XiuweiSpeed;
            addTime = 0;
        }
    }

    /// <summary>
    /// Assigned from a sibling component in Start, after the first name lookup, and used by DuJie
    /// for its message.
    /// </summary>
    public MessageUI message;
}
