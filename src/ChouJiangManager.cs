/*
 * Runs three parallel draw systems for equipment, treasures and skills, and each one draws from
 * four rarity-tier arrays that are filled in Start. A public button handler checks and spends
 * player.systemEnger, 10 for a single draw and 100 for ten draws. It then calls the matching
 * ChouJiangSystem once per result slot and refreshes that category's inventory view. Each draw
 * picks a tier from Random.value, with a separate pity counter kept on PlayerState. It adds a
 * random item from that tier to the owned bag, or turns a duplicate into 1000 lingShi, and shows
 * the item in its slot. OnClickClouse hides the results again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChouJiangManager : MonoBehaviour
{
    /// <summary>
    /// Holds the energy, the lingShi and the three pity counters that this class reads and writes.
    /// </summary>
    PlayerState player;

    #region 装备奖池

    /// <summary>
    /// Owned equipment: a drawn item is added here unless the list already contains it.
    /// </summary>
    public inventory zbBag;
    /// <summary>
    /// The tier pools run from Ray1, the tier rolled most often, to Ray4, the rarest, and they feed
    /// zbitem1 to zbitem4.
    /// </summary>
    public inventory zbBagRay1;
    public inventory zbBagRay2;
    public inventory zbBagRay3;
    public inventory zbBagRay4;
    ZhuangBeiItem[] zbitem4;
    ZhuangBeiItem[] zbitem3;
    ZhuangBeiItem[] zbitem2;
    ZhuangBeiItem[] zbitem1;

    #endregion

    #region 法宝奖池

    public inventoryFB fbBag;
    public inventoryFB fbBagRay1;
    public inventoryFB fbBagRay2;
    public inventoryFB fbBagRay3;
    public inventoryFB fbBagRay4;
    FaBaoItem[] fbitem4;
    FaBaoItem[] fbitem3;
    FaBaoItem[] fbitem2;
    FaBaoItem[] fbitem1;

    #endregion

    #region 技能奖池

    public inventorySkill skillBag;
    public inventorySkill skillRay1;
    public inventorySkill skillRay2;
    public inventorySkill skillRay3;
    public inventorySkill skillRay4;
    SkillItem[] skillitem1;
    SkillItem[] skillitem2;
    SkillItem[] skillitem3;
    SkillItem[] skillitem4;

    #endregion

    /// <summary>
    /// Activated by every draw and hidden again only by OnClickClouse.
    /// </summary>
    public GameObject ShowPanel;
    public Image[] showResult;
    Text[] showText = new Text[11];

    MessageUI message;

    /// <summary>
    /// Must run before any draw, because the tier arrays are only filled here.
    /// </summary>
    void Start()
    {
        player = GetComponent<PlayerState>();
        message = GetComponent<MessageUI>();
        //装备列表
        zbitem4 = zbBagRay4.ZhuangBeiItemList.ToArray();
        zbitem3 = zbBagRay3.ZhuangBeiItemList.ToArray();
        zbitem2 = zbBagRay2.ZhuangBeiItemList.ToArray();
        zbitem1 = zbBagRay1.ZhuangBeiItemList.ToArray();
        //法宝列表
        fbitem4 = fbBagRay4.FaBaoItemList.ToArray();
        fbitem3 = fbBagRay3.FaBaoItemList.ToArray();
        fbitem2 = fbBagRay2.FaBaoItemList.ToArray();
        fbitem1 = fbBagRay1.FaBaoItemList.ToArray();
        //技能列表
        skillitem1 = skillRay1.SkillItemList.ToArray();
        skillitem2 = skillRay2.SkillItemList.ToArray();
        skillitem3 = skillRay3.SkillItemList.ToArray();
        skillitem4 = skillRay4.SkillItemList.ToArray();

        // Indexes 0 to 10 are read here, so showResult needs at least 11 images, although draws
        // only use slots 0 to 9.
        for (int i = 0; i < 11; i++)
        {
            showText[i] = showResult[i].GetComponentInChildren<Text>(true);
        }
    }

    /// <summary>
    /// Draws once into slot 0 without checking or spending systemEnger.
    /// </summary>
    public void ZhuangbeiVideo()
    {
        ZhuangBeiChouJiangSystem(0);
        InventoryManager.RefreshItem();
    }

    public void FaBaoVideo()
    {
        FaBaoChouJiangSystem(0);
        InventoryManagerFB.RefreshItem();
    }

    public void SkillVideo()
    {
        SkillChouJiangSystem(0);
        InventoryManagerSkill.RefreshItem();
    }

    //抽取10次装备
    public void OnClickZhuangBeiShiLian()
    {
        // The check comes before a single deduction made after all ten draws, so energy cannot go
        // below zero here. For example, 130 energy leaves 30.
        if (player.systemEnger >= 100)
        {
            // Each iteration fills its own result slot t, from 0 to 9.
            for (int t = 0; t < 10; t++)
            {
                ZhuangBeiChouJiangSystem(t);
            }

            player.systemEnger -= 100;

            InventoryManager.RefreshItem();
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取10次法宝
    public void OnClickFaBaoShiLian()
    {
        if (player.systemEnger >= 100)
        {
            for (int t = 0; t < 10; t++)
            {
                FaBaoChouJiangSystem(t);
            }

            InventoryManagerFB.RefreshItem();

            player.systemEnger -= 100;
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取10次技能
    public void OnClickSkillShiLian()
    {
        if (player.systemEnger >= 100)
        {
            for (int t = 0; t < 10; t++)
            {
                SkillChouJiangSystem(t);
            }

            InventoryManagerSkill.RefreshItem();
            player.systemEnger -= 100;
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取单次装备
    public void OnClickZhuangBeiDanChou()
    {
        // A single draw costs 10 and always uses slot 0. With 9 energy only the message is shown
        // and nothing is drawn.
        if (player.systemEnger >= 10)
        {
            ZhuangBeiChouJiangSystem(0);
            InventoryManager.RefreshItem();

            player.systemEnger -= 10;
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取单次法宝
    public void OnClickFaBaoDanChou()
    {
        if (player.systemEnger >= 10)
        {
            FaBaoChouJiangSystem(0);
            InventoryManagerFB.RefreshItem();
            player.systemEnger -= 10;
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取单次技能
    public void OnClickSkillDanChou()
    {
        if (player.systemEnger >= 10)
        {
            SkillChouJiangSystem(0);

            InventoryManagerSkill.RefreshItem();

            player.systemEnger -= 10;
        }
        else
        {
            message.ShowMessage("系统能量不足，无法抽取");
        }
    }

    //抽取装备
    private void ZhuangBeiChouJiangSystem(int slot)
    {
        // The counter rises before the roll. On the 30th draw without a tier-4 result, a tier-4
        // item is given, the counter resets, and roll = -1 keeps this draw from also paying out
        // below. After 29 misses, the 30th draw is guaranteed.
        player.zbBaoDi++;
        float roll = Random.value;
        if (player.zbBaoDi >= 30)
        {
            ZhuangBeiAdd(zbitem4, slot);
            player.zbBaoDi = 0;
            roll = -1;
        }

        Debug.Log(roll);
        // Tier odds by roll: above 0.99 is about 1% (tier 4), 0.95 to 0.99 about 4% (tier 3), 0.8
        // to 0.95 about 15% (tier 2), and the rest tier 1. For example, a roll of 0.97 draws from
        // zbitem3. A natural tier-4 result also resets the pity counter.
        if (roll > 0.99)
        {
            ZhuangBeiAdd(zbitem4, slot);
            player.zbBaoDi = 0;
        }
        else if (roll > 0.95)
        {
            ZhuangBeiAdd(zbitem3, slot);
        }
        else if (roll > 0.8)
        {
            ZhuangBeiAdd(zbitem2, slot);
        }
        else if (roll > 0f)
        {
            ZhuangBeiAdd(zbitem1, slot);
        }
    }

    //抽取法宝
    private void FaBaoChouJiangSystem(int slot)
    {
        // Uses the same pity and tier rules as the equipment draw but with its own counter,
        // fbBaoDi, so progress toward pity does not carry between categories.
        player.fbBaoDi++;
        float roll = Random.value;
        if (player.fbBaoDi >= 30)
        {
            FaBaoAdd(fbitem4, slot);
            player.fbBaoDi = 0;
            roll = -1;
        }

        Debug.Log(roll);
        if (roll > 0.99)
        {
            FaBaoAdd(fbitem4, slot);
            player.fbBaoDi = 0;
        }
        else if (roll > 0.95)
        {
            FaBaoAdd(fbitem3, slot);
        }
        else if (roll > 0.8)
        {
            FaBaoAdd(fbitem2, slot);
        }
        else if (roll > 0)
        {
            FaBaoAdd(fbitem1, slot);
        }
    }

    //抽取技能
    private void SkillChouJiangSystem(int slot)
    {
        // skillBaoDi is counted separately from the equipment and treasure counters, with the same
        // 30-draw guarantee.
        player.skillBaoDi++;
        float roll = Random.value;
        if (player.skillBaoDi >= 30)
        {
            SkillAdd(skillitem4, slot);
            player.skillBaoDi = 0;
            roll = -1;
        }

        Debug.Log(roll);
        if (roll > 0.99)
        {
            SkillAdd(skillitem4, slot);
            player.skillBaoDi = 0;
        }
        else if (roll > 0.95)
        {
            SkillAdd(skillitem3, slot);
        }
        else if (roll > 0.8)
        {
            SkillAdd(skillitem2, slot);
        }
        else if (roll > 0)
        {
            SkillAdd(skillitem1, slot);
        }
    }

    //展示抽取装备的结果
    void ShowResule(ZhuangBeiItem item, int slot)
    {
        // The slot shows the item's own sprite and name, with the text colored by its rarity.
        showResult[slot].sprite = item.itemImage;
        showText[slot].text = item.name;
        showText[slot].color = SetColor(item);
    }

    //展示抽取法宝的结果
    void ShowResule(FaBaoItem item, int slot)
    {
        showResult[slot].sprite = item.itemImage;
        showText[slot].text = item.name;
        showText[slot].color = SetColor(item);
    }

    void ShowResule(SkillItem item, int slot)
    {
        showResult[slot].sprite = item.itemImage;
        showText[slot].text = item.name;
        showText[slot].color = SetColor(item);
    }

    //发放装备
    void ZhuangBeiAdd(ZhuangBeiItem[] zhuangbeiitem, int slot)
    {
        // Random.Range with ints excludes the upper bound, so pick is a valid index. A duplicate
        // is turned into 1000 lingShi but is still shown.
        int pick = Random.Range(0, zhuangbeiitem.Length);
        Debug.Log(pick);
        if (!zbBag.ZhuangBeiItemList.Contains(zhuangbeiitem[pick]))
        {
            zbBag.ZhuangBeiItemList.Add(zhuangbeiitem[pick]);
        }
        else
        {
            player.lingShi += 1000;
        }

        ShowPanel.SetActive(true);
        // slot is the result image to fill: 0 for a single draw, 0 to 9 for a ten-pull.
        showResult[slot].gameObject.SetActive(true);

        ShowResule(zhuangbeiitem[pick], slot);
    }

    //发放法宝
    void FaBaoAdd(FaBaoItem[] fabaoitem, int slot)
    {
        // Takes the same add-or-compensate and display steps as ZhuangBeiAdd, checked against the
        // treasure bag fbBag.
        int pick = Random.Range(0, fabaoitem.Length);
        Debug.Log(pick);
        if (!fbBag.FaBaoItemList.Contains(fabaoitem[pick]))
        {
            fbBag.FaBaoItemList.Add(fabaoitem[pick]);
        }
        else
        {
            player.lingShi += 1000;
        }

        ShowPanel.SetActive(true);
        showResult[slot].gameObject.SetActive(true);
        ShowResule(fabaoitem[pick], slot);
    }


    void SkillAdd(SkillItem[] skillitem, int slot)
    {
        // Takes the same steps again, checked against skillBag. Each draw shows its result in the
        // given slot even when it is a duplicate.
        int pick = Random.Range(0, skillitem.Length);
        Debug.Log(pick);
        if (!skillBag.SkillItemList.Contains(skillitem[pick]))
        {
            skillBag.SkillItemList.Add(skillitem[pick]);
        }
        else
        {
            player.lingShi += 1000;
        }

        ShowPanel.SetActive(true);
        showResult[slot].gameObject.SetActive(true);

        ShowResule(skillitem[pick], slot);
    }

    /// <summary>
    /// Rarity 4 gives yellow, 3 red and 2 blue. Any other value, including 1 or 0, falls through to
    /// green.
    /// </summary>
    Color SetColor(ZhuangBeiItem item)
    {
        if (item.Rarity == 4)
        {
            return Color.yellow;
        }
        else if (item.Rarity == 3)
        {
            return Color.red;
        }
        else if (item.Rarity == 2)
        {
            return Color.blue;
        }
        else
        {
            return Color.green;
        }
    }

    /// <summary>
    /// Uses the same rarity-to-color mapping as the equipment overload, so the three item types
    /// share one color scheme.
    /// </summary>
    Color SetColor(FaBaoItem item)
    {
        if (item.Rarity == 4)
        {
            return Color.yellow;
        }
        else if (item.Rarity == 3)
        {
            return Color.red;
        }
        else if (item.Rarity == 2)
        {
            return Color.blue;
        }
        else
        {
            return Color.green;
        }
    }

    Color SetColor(SkillItem item)
    {
        if (item.Rarity == 4)
        {
            return Color.yellow;
        }
        else if (item.Rarity == 3)
        {
            return Color.red;
        }
        else if (item.Rarity == 2)
        {
            return Color.blue;
        }
        else
        {
            return Color.green;
        }
    }

    public void OnClickClouse()
    {
        // Only images 0 to 9 are hidden, which matches the slots a ten draw can fill.
        for (int t = 0; t < 10; t++)
        {
            showResult[t].gameObject.SetActive(false);
        }

        ShowPanel.SetActive(false);
    }
}
