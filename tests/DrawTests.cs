/*
 * Checks the draw screens: energy costs, filling the ZhuangBei, FaBao and Skill bags, the result
 * slots and their rarity colours, the odds of each tier, the guaranteed tier-4 item on the 30th
 * draw without one, and the payout for duplicates. The constructor seeds UnityEngine.Random, so
 * the draws repeat on every run. Tests set energy and guarantee counters directly, click the draw
 * methods with Do, and learn each item's tier by finding its shown name in the item pools.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

public class DrawTests : GameTest
{
    public DrawTests(WebStandIn web) : base(web)
    {
        UnityEngine.Random.InitState(7);
    }

    /// <summary>
    /// Rarity 4 is yellow, 3 red, 2 blue, and any other value green.
    /// </summary>
    static Color Shade(int rarity) => rarity == 4 ? Color.yellow : rarity == 3 ? Color.red : rarity == 2 ? Color.blue : Color.green;

    /// <summary>
    /// Gives the name and colour shown in one result slot.
    /// </summary>
    static (string name, Color color) Result(int slot)
    {
        var text = Scene.Find("ResultName" + slot).GetComponent<Text>();
        return (text.text, text.color);
    }

    [Fact]
    public void DrawsFillTheBagsAndShowTheResultsInRarityColours()
    {
        Player.systemEnger = 130;
        Do("click ChouJiangManager.OnClickZhuangBeiDanChou", "click ChouJiangManager.OnClickFaBaoDanChou",
            "click ChouJiangManager.OnClickSkillDanChou");
        // Three single draws take 130 down to 100, so each costs 10.
        Assert.Equal(100, Player.systemEnger);
        var skill = Get<InventoryManagerSkill>().mybag.SkillItemList.Single();
        // Result slot 0 shows the latest single draw, here the skill.
        Assert.Equal((skill.itemName, Shade(skill.Rarity)), Result(0));
        Assert.Single(Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.Single(Get<InventoryManagerFB>().mybag.FaBaoItemList);

        Do("click ChouJiangManager.OnClickZhuangBeiShiLian");
        // A ten-draw costs 100, taking the remaining 100 to 0.
        Assert.Equal(0, Player.systemEnger);
        Assert.True(Shown("DrawResults"));
        var bag = Get<InventoryManager>().mybag.ZhuangBeiItemList;
        for (int slot = 0; slot < 10; slot++)
        {
            Assert.True(Shown("Result" + slot));
            var item = bag.Single(i => i.itemName == Result(slot).name);
            Assert.Equal(Shade(item.Rarity), Result(slot).color);
        }
        // The bag holds one single draw plus ten, 11 draws; each duplicate pays 1000 instead, so a
        // bag of 9 means 2 duplicates and 2000.
        Assert.Equal(1000 * (11 - bag.Count), Player.lingShi);
        Do("tick 0.1");
        // After a tick there is one ItemUImanager for each item in the bag.
        Assert.Equal(bag.Count, Engine.LiveComponents().OfType<ItemUImanager>().Count());

        Do("click ChouJiangManager.OnClickClouse");
        Assert.False(Shown("DrawResults"));
        Assert.False(Scene.Find("Result0").activeSelf);
    }

    [Fact]
    public void EachRollGivesTheTierOfItsOddsAndThe30thDrawWithoutATier4GivesOne()
    {
        // Enough energy for 400 single draws at 10 each.
        Player.systemEnger = 10 * 400;
        var tiers = new int[5];
        int sinceTier4 = 0;
        for (int draw = 0; draw < 400; draw++)
        {
            Do("click ChouJiangManager.OnClickZhuangBeiDanChou");
            // The roll is logged before the item's index, or after it as -1 for the guaranteed draw.
            var lines = Engine.Log.TakeLast(2).ToArray();
            float roll = lines[1] == "-1" ? -1 : float.Parse(lines[0], CultureInfo.CurrentCulture);
            // A roll above 0.99 gives tier 4, above 0.95 tier 3, above 0.8 tier 2, otherwise tier
            // 1; for example 0.97 gives 3.
            int expected = roll > 0.99 || roll == -1 ? 4 : roll > 0.95 ? 3 : roll > 0.8 ? 2 : 1;
            var name = Result(0).name;
            // The tier is the pool that holds the item name shown in slot 0.
            int tier = Enumerable.Range(1, 4).Single(t => ZBPool(t).Any(i => i.itemName == name));
            Assert.Equal(expected, tier);
            // The guaranteed draw comes exactly when 29 draws in a row had no tier 4, making it
            // the 30th.
            Assert.Equal(roll == -1, sinceTier4 == 29);
            sinceTier4 = tier == 4 ? 0 : sinceTier4 + 1;
            // The player's counter must match the count kept here after every draw.
            Assert.Equal(sinceTier4, Player.zbBaoDi);
            tiers[tier]++;
            Do("tick 0.05");
        }
        Assert.All(tiers.Skip(1), count => Assert.True(count > 0));
        // Over 400 draws every tier appears, and lower tiers come more often than higher ones,
        // tier 4 aside.
        Assert.True(tiers[1] > tiers[2] && tiers[2] > tiers[3]);
    }

    [Fact]
    public void EveryPoolKeepsItsOwnGuaranteeCounter()
    {
        Player.systemEnger = 30;
        (Player.zbBaoDi, Player.fbBaoDi, Player.skillBaoDi) = (29, 29, 29);
        Do("click ChouJiangManager.OnClickFaBaoDanChou");
        Assert.Contains(Get<InventoryManagerFB>().mybag.FaBaoItemList.Single(), FBPool(4));
        // Only the FaBao counter is reset; the other two stay at 29.
        Assert.Equal((29, 0, 29), (Player.zbBaoDi, Player.fbBaoDi, Player.skillBaoDi));
        Do("click ChouJiangManager.OnClickSkillDanChou");
        Assert.Contains(Get<InventoryManagerSkill>().mybag.SkillItemList.Single(), SkillPool(4));
        Do("click ChouJiangManager.OnClickZhuangBeiDanChou");
        Assert.Contains(Get<InventoryManager>().mybag.ZhuangBeiItemList.Single(), ZBPool(4));
        Assert.Equal((0, 0, 0), (Player.zbBaoDi, Player.fbBaoDi, Player.skillBaoDi));
    }

    [Fact]
    public void ADuplicateDrawPays1000LingShiInstead()
    {
        var bag = Get<InventoryManager>().mybag.ZhuangBeiItemList;
        // The bag already holds every item of all four equipment tiers, so each of the ten draws
        // is a duplicate.
        bag.AddRange(Enumerable.Range(1, 4).SelectMany(ZBPool));
        Player.systemEnger = 100;
        Do("click ChouJiangManager.OnClickZhuangBeiShiLian");
        // The 16 items stay 16, and ten duplicates pay 10 × 1000 = 10000; the results are still
        // shown up to slot 9.
        Assert.Equal(16, bag.Count);
        Assert.Equal(10000, Player.lingShi);
        Assert.True(Shown("Result9"));
    }

    [Fact]
    public void DrawsNeedTheirEnergy()
    {
        // Nine is one short of the 10 a single draw costs.
        Player.systemEnger = 9;
        Do("click ChouJiangManager.OnClickSkillDanChou");
        Assert.Equal("系统能量不足，无法抽取", Message);
        // Ninety-nine is one short of the 100 a ten-draw costs.
        Player.systemEnger = 99;
        Do("click ChouJiangManager.OnClickFaBaoShiLian");
        Assert.Equal("系统能量不足，无法抽取", Message);
        Assert.Empty(Get<InventoryManagerFB>().mybag.FaBaoItemList);
        Assert.Empty(Get<InventoryManagerSkill>().mybag.SkillItemList);
        Assert.Equal(99, Player.systemEnger);
        Assert.False(Shown("DrawResults"));
    }
}
