/*
 * Checks the bag and slot flow for the three item kinds (equipment, treasures and skills). It
 * covers the starter set, equipping into slots and unequipping back to the bag, and refusals
 * during a fight or when a slot is taken. It also covers the info and show panels, and paying
 * lingShi to level items or raise the global multipliers. Items come from the draw pools through
 * the GameTest helpers. Upgrades change those pool instances in place, so assertions read stats
 * and costs straight from them.
 */
using System.Linq;
using UnityEngine.Host;
using Xunit;

public class ItemTests : GameTest
{
    public ItemTests(WebStandIn web) : base(web)
    {
    }

    ChangeEqument Change => Get<ChangeEqument>();
    /// <summary>
    /// Holds the starter items handed out by GetSlotZB.
    /// </summary>
    GetSlot Starters => Get<GetSlot>();

    [Fact]
    public void StarterEquipmentIsGivenOnce()
    {
        // The second click gives nothing more: the bag holds the five starters once, with five bag
        // entries on screen.
        Do("click GetSlot.GetSlotZB", "click GetSlot.GetSlotZB", "tick 0.1");
        Assert.Equal(new[] { Starters.item, Starters.bangbangjian, Starters.jinguangkuijia, Starters.kuzi, Starters.xie },
            Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.Equal(5, Engine.LiveComponents().OfType<ItemUImanager>().Count());
        Assert.Equal(2, Scene.Find("JianGrid").transform.childCount);
    }

    [Fact]
    public void EquippingMovesAnItemFromTheBagIntoItsSlotAndRaisesTheStats()
    {
        // Bag entry 1 is bangbangjian, in the order asserted in the starter test.
        Do("click GetSlot.GetSlotZB", "tick 0.1", "click ItemUImanager.ShowItemInfo 1", "click ChangeEqument.ChangeZhuangBei");
        // Equipping puts the item and its sprite into the playerzbJian slot, removes it from the
        // bag and closes the info panel.
        Assert.Same(Starters.bangbangjian, Change.playerzbJian.slotZBItem);
        Assert.Same(Starters.bangbangjian.itemImage, Change.playerzbJian.slotImage.sprite);
        Assert.DoesNotContain(Starters.bangbangjian, Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.False(Shown("ItemInfo"));
        // Entry 0 is still the first starter after the removal; equipping it is refused with a
        // message, and bangbangjian stays in its slot.
        Do("click ItemUImanager.ShowItemInfo 0", "click ChangeEqument.ChangeZhuangBei");
        Assert.Equal("新手木剑", Text("ZBBagInfo1"));
        Assert.Equal("当前装备栏已满，请前去拆卸装备！！！", Message);
        // No stack frame from either class may reach the log.
        Assert.False(Logged("at ItemUImanager.") || Logged("at ChangeEqument."));
        EquipFB(FBPool(1)[0]);
        EquipSkill(SkillPool(1)[0]);
        // After a tick the stats include bangbangjian's 6 attack (20 + 6 = 26) and an attack speed
        // of 1.1 with the first tier-1 treasure.
        Do("tick 0.05");
        Assert.Equal(26, Player.Attack);
        Assert.Equal(1.1f, Player.AttSpeed, 5);
        Assert.Same(SkillPool(1)[0], Get<ChangeEqumentSkill>().playershanghai.slotSkillItem);

        // Both tier-2 items are refused with their kind's full-slot message, and the starter stays
        // in the bag.
        EquipFB(FBPool(2)[0]);
        Assert.Equal("当前法宝栏已满，请前去拆卸法宝！！！", Message);
        EquipSkill(SkillPool(2)[0]);
        Assert.Equal("当前技能栏已满，请前去拆卸技能！！！", Message);
        Assert.Contains(Starters.item, Get<InventoryManager>().mybag.ZhuangBeiItemList);
    }

    [Fact]
    public void EquipAndUnequipAreRefusedInAFight()
    {
        // Item 1 of each kind is equipped before the fight, filling the slots checked after the
        // refusals.
        EquipZB(ZBPool(1)[1]);
        EquipFB(FBPool(1)[1]);
        EquipSkill(SkillPool(1)[1]);
        Do("click GameCore.BeginAttack");
        // During a challenge equipping is refused, and the playerzbJian slot stays empty.
        EquipZB(ZBPool(1)[0]);
        Assert.Equal("正在处于挑战当中!!", Message);
        Assert.Null(Change.playerzbJian.slotZBItem);
        // Each kind's unequip answers with the same refusal text ending in the word given with it.
        foreach (var (kind, what) in new[] { ("DelectEqument", "装备"), ("DelectEqumentFB", "法宝"), ("DelectEqumentSkill", "技能") })
        {
            Do($"click {kind}.ChaiZhuangBeiKuiJia");
            Assert.Equal("当前正处于挑战当中，无法拆卸" + what, Message);
        }
        Assert.NotNull(Change.playerzbKuiJia.slotZBItem);
        Assert.NotNull(Get<ChangeEqumentFB>().playerzbKuiJia.slotFBItem);
        Assert.NotNull(Get<ChangeEqumentSkill>().playerhuixue.slotSkillItem);
        // Treasures and skills are refused in a fight as well, and their slots stay empty.
        EquipFB(FBPool(1)[0]);
        Assert.Null(Get<ChangeEqumentFB>().playerzbJian.slotFBItem);
        EquipSkill(SkillPool(1)[0]);
        Assert.Null(Get<ChangeEqumentSkill>().playershanghai.slotSkillItem);
    }

    [Fact]
    public void UnequippingPutsTheItemBackAndTheStatsFall()
    {
        // The tier-2 treasure adds 4 system (10 + 4 = 14) and bangbangjian adds 6 attack; the slot
        // info panels are opened so unequipping can be seen to close them.
        EquipZB(Starters.bangbangjian);
        EquipFB(FBPool(2)[2]);
        Do("tick 0.05", "click ItemChaiInfo.ShowInfoPanelJian", "click ItemChaiInfoFB.ShowInfoPanelKuZi");
        Assert.Equal((26, 14), (Player.Attack, Player.System));

        // Unequipping returns both stats to the base 20 and 10, empties the slot, resets its
        // sprite to White and puts each item back in its bag.
        Do("click DelectEqument.ChaiZhuangBeiJian", "click DelectEqumentFB.ChaiZhuangBeiKuZi", "tick 0.05");
        Assert.Equal((20, 10), (Player.Attack, Player.System));
        Assert.Null(Change.playerzbJian.slotZBItem);
        Assert.Equal("White", Change.playerzbJian.slotImage.sprite.name);
        Assert.Contains(Starters.bangbangjian, Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.Contains(FBPool(2)[2], Get<InventoryManagerFB>().mybag.FaBaoItemList);
        Assert.False(Shown("FBSlotInfo") || Shown("ZBSlotInfo"));

        // Unequipping an empty slot gets each kind's own no-item message.
        Do("click DelectEqument.ChaiZhuangBeiJian");
        Assert.Equal("没有装备！！无法拆卸", Message);
        Do("click DelectEqumentFB.ChaiZhuangBeiXie");
        Assert.Equal("没有法宝！！无法拆卸", Message);
        Do("click DelectEqumentSkill.ChaiZhuangBeiXie");
        Assert.Equal("没有技能！！无法拆卸", Message);
    }

    [Fact]
    public void AnEquippedItemShowsItsStats()
    {
        // Info on an empty slot reports that nothing is equipped, for equipment and treasures
        // alike.
        Do("click ItemChaiInfo.ShowInfoPanelJianKuzi");
        Assert.Equal("当前无装备！！！", Message);
        Do("click ItemChaiInfoFB.ShowInfoPanelJian");
        Assert.Equal("当前无装备！！！", Message);
        EquipZB(ZBPool(3)[2]);
        EquipFB(FBPool(3)[0]);
        Do("click ItemChaiInfo.ShowInfoPanelJianKuzi", "click ItemChaiInfoFB.ShowInfoPanelJian");
        Assert.True(Shown("ZBSlotInfo"));
        // Stat lines are a label plus the value; the float is concatenated the same way in the
        // expectation, so its text formatting matches.
        Assert.Equal(("仙品护腿", "生命值：+90"), (Text("ZBSlotInfo1"), Text("ZBSlotInfo2")));
        Assert.Equal(("仙品疾风铃", "攻击速度：+" + 0.3f), (Text("FBSlotInfo1"), Text("FBSlotInfo2")));
    }

    [Fact]
    public void ShowListsListEveryItemOfTheirKind()
    {
        Do("click ZBShow.SetActive", "click FBShow.SetActive", "click SkillShow.SetActive", "tick 0.1");
        // The show lists hold every item of their kind: 21, 16 and 16 entries.
        Assert.Equal(21, Engine.LiveComponents().OfType<ItemUIManagerShow>().Count());
        Assert.Equal(16, Engine.LiveComponents().OfType<ItemUIManagerShowFB>().Count());
        Assert.Equal(16, Engine.LiveComponents().OfType<ItemUIManagerShowSkill>().Count());
        // Entries are picked by their index in each show list: 2, 5 and 1.
        Do("click ItemUIManagerShow.ShowItemInfo 2", "click ItemUIManagerShowFB.ShowItemInfo 5", "click ItemUIManagerShowSkill.ShowItemInfo 1");
        Assert.Equal(("金光盔甲", "防御力：+5", "装备介绍：凡品装备"), (Text("ZBShowInfo1"), Text("ZBShowInfo3"), Text("ZBShowInfo6")));
        Assert.Equal(("灵品血煞珠", "暴击伤害：+" + 0.4f), (Text("FBShowInfo1"), Text("FBShowInfo3")));
        Assert.Equal(("凡品回春术", "装备介绍：凡品技能"), (Text("SkillShowInfo1"), Text("SkillShowInfo2")));
    }

    [Fact]
    public void UpgradingAnItemCostsItsPriceAndRaisesItsStat()
    {
        Do("click GetSlot.GetSlotZB", "tick 0.1");
        // 2010 pays the level-1 cost of 10 and leaves exactly the next cost.
        Player.lingShi = 2010;
        // Levelling bangbangjian gives level 2, attack 6 to 7, a cost of 10 + 2000 = 2010 and 2010
        // - 10 = 2000 left; the open info panel updates at once.
        Do("click ItemUImanager.ShowItemInfo 1", "click ChangeEqument.ADDLevel");
        var sword = Starters.bangbangjian;
        Assert.Equal((2, 7f, 2010), (sword.level, sword.att, sword.MaxJingYan));
        Assert.Equal(2000, Player.lingShi);
        Assert.Equal(("等级：2", "升级所需要灵石：2010", "当前灵石：2000"), (Text("ZBBagInfo6"), Text("ZBBagInfo7"), Text("ZBBagInfo8")));
        // 2000 is short of 2010, so the second upgrade changes nothing.
        Do("click ChangeEqument.ADDLevel");
        Assert.Equal((2, 2000), (sword.level, Player.lingShi));
        // Another item keeps its own cost of 10.
        Do("click ItemUImanager.ShowItemInfo 0");
        Assert.Equal(("升级所需要灵石：10", "当前灵石：2000"), (Text("ZBBagInfo7"), Text("ZBBagInfo8")));

        // The treasure reaches 0.2 attack speed at level 2, and its cost rises to 2010 the same
        // way; 2000 - 10 = 1990 left.
        var treasure = FBPool(1)[0];
        Get<InventoryManagerFB>().mybag.FaBaoItemList.Add(treasure);
        InventoryManagerFB.RefreshItem();
        Do("tick 0.1", "click ItemUImanagerFB.ShowItemInfo 0", "click ChangeEqumentFB.ADDLevel");
        Assert.Equal((2, 0.2f, 2010, 1990), (treasure.level, treasure.attSpeed, treasure.MaxJingYan, Player.lingShi));
        Assert.Equal("攻击速度：+" + 0.2f, Text("FBBagInfo3"));

        var skill = SkillPool(1)[0];
        Get<InventoryManagerSkill>().mybag.SkillItemList.Add(skill);
        InventoryManagerSkill.RefreshItem();
        // Damage is recorded first so the growth by Rarity can be checked; lingShi is reset to
        // cover exactly one upgrade.
        int damage = skill.Damage;
        Player.lingShi = 2010;
        Do("tick 0.1", "click ItemUImanagerSkill.ShowItemInfo 0", "click ChangeEqumentSkill.ADDLevel");
        Assert.Equal((2, 2010, 2000, damage + skill.Rarity), (skill.level, skill.MaxJingYan, Player.lingShi, skill.Damage));
        Assert.Equal(("等级：2", "升级所需要灵石：2010", "当前灵石：2000"), (Text("SkillBagInfo3"), Text("SkillBagInfo4"), Text("SkillBagInfo5")));
        Do("click ChangeEqumentSkill.ADDLevel");
        Assert.Equal((2, 2000), (skill.level, Player.lingShi));
    }

    [Fact]
    public void EachKindOfItemGrowsItsOwnStatPerLevelByItsRarity()
    {
        // Enough lingShi for every upgrade in this test.
        Player.lingShi = 100000;
        foreach (var item in ZBPool(3))
        {
            // Setting item directly skips the bag and info panel; ADDLevel acts on whatever item
            // is set.
            Change.item = item;
            Do("click ChangeEqument.ADDLevel", "click ChangeEqument.ADDLevel");
        }
        // After two levels each tier-3 item has grown only its own stat: att 15 to 21, def 9 to
        // 27, hp 90 to 120, baojilv 3 to 9.
        Assert.Equal(new[] { (15 + 6f, 0f, 0f, 0f), (0, 9 + 18, 0, 0), (0, 0, 90 + 30, 0), (0, 0, 0, 3 + 6) },
            ZBPool(3).Select(i => (i.att, i.def, i.hp, i.baojilv)));
        // Each reaches level 3 with cost 10 + 2000 + 3000 = 5010, so the step grows by 1000 per
        // level.
        Assert.All(ZBPool(3), i => Assert.Equal((3, 10 + 2000 + 3000), (i.level, i.MaxJingYan)));
        foreach (var item in FBPool(2))
        {
            Get<ChangeEqumentFB>().item = item;
            // Each tier-2 treasure takes one level, growing its own stat.
            Do("click ChangeEqumentFB.ADDLevel");
        }
        Assert.Equal(new[] { (0.4f, 0f, 0f, 0f), (0, 0.4f + 2, 0, 0), (0, 0, 4 + 2, 0), (0, 0, 0, 2 + 2) },
            FBPool(2).Select(i => (i.attSpeed, i.baojishanghai, i.system, i.baojilv)));
        // Spent: four equipment items at 10 + 2010 each and four treasures at 10 each, so 100000 -
        // 8080 - 40 = 91880.
        Assert.Equal(100000 - 4 * (10 + 2010) - 4 * 10, Player.lingShi);
    }

    [Fact]
    public void GlobalUpgradesRaiseTheMultipliersAndDoubleTheirCost()
    {
        EquipZB(Starters.bangbangjian);
        // 1001 covers the first global upgrade cost of 1000 and leaves 1.
        Player.lingShi = 1001;
        // zbnum becomes 1.1, the next cost doubles to 2000, and equipped stats scale: 20 + 6 * 1.1
        // = 26.6.
        Do("click SystemAddEnger.OnClickZB", "tick 0.1");
        Assert.Equal((1.1, 2000, 1), (Player.zbnum, Player.zblingshi, Player.lingShi));
        Assert.Equal(20 + 6 * 1.1, Player.Attack, 6);
        Assert.Equal("装备的属性加成提升1.1倍\n升到下一级加成提升0.1，所需灵石为：2000", Text("ZBUpgradeInfo"));
        // With 1 lingShi left, both the equipment and skill upgrades are refused, each with its
        // own message.
        Do("click SystemAddEnger.OnClickZB");
        Assert.Equal("灵石不足", Message);
        Do("click SystemAddEnger.OnClickSkill");
        Assert.Equal("玩家灵石不足", Message);

        Player.lingShi = 5000;
        // Treasure and skill upgrades each cost 1000 too: 5000 - 2000 = 3000.
        Do("click SystemAddEnger.OnClickFB", "click SystemAddEnger.OnClickSkill");
        Assert.Equal((1.1, 2000, 1.1, 2000, 3000), (Player.fbnum, Player.fblingshi, Player.skillnum, Player.skilllingshi, Player.lingShi));
        // Upgrades are refused during a challenge, and fbnum stays 1.1.
        Do("click GameCore.BeginAttack", "click SystemAddEnger.OnClickFB");
        Assert.Equal("正在处于挑战当中，无法升级", Message);
        Assert.Equal(1.1, Player.fbnum);
    }
}
