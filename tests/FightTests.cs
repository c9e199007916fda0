/*
 * Drives boss fights, equipped skills, damage popups and cultivation breakthroughs through clicks
 * and clock ticks on the host, then checks HP, rewards, stats and on-screen text. Fights start
 * against a 300 HP boss with crits off, so each HP figure can be traced exactly. Auto attacks deal
 * 20 about once a second, and taps deal 10.
 */
using System.Linq;
using Xunit;

public class FightTests : GameTest
{
    public FightTests(WebStandIn web) : base(web)
    {
        // Zero crit chance makes every hit deal its base damage, so the exact HP assertions hold;
        // the crit test raises it again on purpose.
        Player.baseCRIT = 0;
    }

    /// <summary>
    /// The boss is the enemy entry indexed by the current level, so it follows the level after a
    /// win or when a test sets the level.
    /// </summary>
    EnemyState Boss => Get<GetEnemy>().enemy[Get<GameCore>().currentLevel];
    /// <summary>
    /// Each damage popup is a child of DamageParent, so the child count is the number of popups on
    /// screen.
    /// </summary>
    int Popups => Scene.Find("DamageParent").transform.childCount;

    [Fact]
    public void ABossFallsToAutoAttackAndTapsAndTheWinPays()
    {
        // 1.1 s covers one auto attack: 300 - 20 = 280; the tap then takes 10 more, giving 270.
        Do("click GameCore.BeginAttack", "tick 1.1");
        Assert.Equal(280, Boss.HP);
        Do("click GameCore.AttackEnemy");
        Assert.Equal(270, Boss.HP);
        // Fifteen seconds lets auto attacks finish the boss; the win moves to level 2, pays 1000
        // lingShi and 10 systemEnger, ends the challenge, refills the player and shows the next
        // enemy's name.
        Do("tick 15");
        Assert.Equal(2, Get<GameCore>().currentLevel);
        Assert.Equal(1000, Player.lingShi);
        Assert.Equal(10, Player.systemEnger);
        Assert.Equal("挑战成功 获得灵石1000 系统能量10 系统之力加1", Text("Message"));
        Assert.False(Get<GameCore>().IsChallenge);
        Assert.Equal(Player.MaxHP, Player.HP);
        Assert.Equal("鹿蜀", Text("EnemyName"));
        // The PlayerSystem label refreshes only on a later frame, so a tick comes before reading
        // it.
        Do("tick 0.1");
        Assert.Equal("系统之力：11", Text("PlayerSystem"));
    }

    [Fact]
    public void ALossRefillsBothSidesAndKeepsTheLevel()
    {
        // The level-40 boss beats the player within 3.2 s.
        Get<GameCore>().currentLevel = 40;
        Do("click GameCore.BeginAttack", "tick 3.2");
        Assert.Equal("挑战失败", Message);
        Assert.Equal(Player.MaxHP, Player.HP);
        Assert.Equal(Boss.MaxHP, Boss.HP);
        Assert.Equal(40, Get<GameCore>().currentLevel);
        Assert.False(Get<GameCore>().IsChallenge);
        // Four more seconds with the boss still at full HP show that no attacks go on after a lost
        // fight.
        Do("tick 4");
        Assert.Equal(Boss.MaxHP, Boss.HP);
    }

    [Fact]
    public void CritsMultiplyTapsAndAutoAttacksAndTapsWaitAFifthOfASecond()
    {
        // A tap outside a challenge deals nothing.
        Do("click GameCore.AttackEnemy");
        Assert.Equal(300, Boss.HP);
        Player.baseCRIT = 100;
        // With baseCRIT 100 every hit doubles. The second tap comes at the same moment as the
        // first and is ignored, because taps need 0.2 s between them, so only 10 * 2 lands: 280.
        Do("click GameCore.BeginAttack", "tick 0.25", "click GameCore.AttackEnemy", "click GameCore.AttackEnemy");
        Assert.Equal(300 - 10 * 2, Boss.HP);
        // In the next second one auto attack lands, 20 * 2 = 40, leaving 240.
        Do("tick 1");
        Assert.Equal(300 - 20 - 20 * 2, Boss.HP);
    }

    [Fact]
    public void SkillsDamageHealAndChargeInAFight()
    {
        Do("click ItemChaiInfoSkill.ShowInfoPanelJian");
        Assert.Equal("当前无技能！！！或者技能还没有准备好", Message);
        foreach (var skill in SkillPool(1))
            EquipSkill(skill);
        // Equipped skills only fire during a challenge.
        Do("tick 0.1", "click ItemChaiInfoSkill.ShowInfoPanelJian");
        Assert.Equal("当前不在挑战当中，无法使用技能！！！", Message);

        // The Jian skill's 55 damage is written as 20 * 2 + 5 * 1 * 3, bringing 300 to 245.
        Do("click GameCore.BeginAttack", "click ItemChaiInfoSkill.ShowInfoPanelJian");
        Assert.Equal(300 - (20 * 2 + 5 * 1 * 3), Boss.HP);
        // An immediate second use is refused while the skill recharges, and HP stays at 245.
        Do("click ItemChaiInfoSkill.ShowInfoPanelJian");
        Assert.Equal("当前无技能！！！或者技能还没有准备好", Message);
        Assert.Equal(245, Boss.HP);

        // Lowering HP first leaves room for the heal: 100 + 20 + 5 = 125.
        Player.HP = 100;
        Do("click ItemChaiInfoSkill.ShowInfoPanelKuiJia");
        Assert.Equal(100 + 20 * 1.0 + 5 * 1.0, Player.HP, 6);
        // The JianKuzi skill both damages (17) and heals (20 * 0.5 + 5 = 15), taking the player to
        // 140.
        Do("click ItemChaiInfoSkill.ShowInfoPanelJianKuzi");
        Assert.Equal(245 - 17, Boss.HP);
        Assert.Equal(125 + 20 * 0.5 + 5, Player.HP, 6);
        Do("click ItemChaiInfoSkill.ShowInfoPanelXie");
        Assert.Equal(11, Player.baseSystem);

        // After 4.1 s the Jian skill is ready again; HP is read after the tick because auto
        // attacks also land during it.
        Do("tick 4.1");
        var before = Boss.HP;
        Do("click ItemChaiInfoSkill.ShowInfoPanelJian");
        Assert.Equal(before - 55, Boss.HP);
    }

    [Fact]
    public void EachTapLeavesAPopupUntilDeletedOrTheFightEnds()
    {
        // Taps 0.25 s apart both land, each leaving a popup with -10.
        Do("click GameCore.BeginAttack", "tick 0.25", "click GameCore.AttackEnemy", "tick 0.25", "click GameCore.AttackEnemy");
        Assert.Equal(2, Popups);
        Assert.Equal("-10", Scene.Find("DamageParent").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        // Deleting popup 0 takes effect after a tick.
        Do("click DamageUI.DeleteObject 0", "tick 0.05");
        Assert.Equal(1, Popups);
        // Killing the boss ends the fight on the next tick, and that clears every remaining popup.
        Boss.HP = 0;
        Do("tick 0.05");
        Assert.Equal(0, Popups);
    }

    [Fact]
    public void CultivationGrowsEverySecondAndBreakthroughNeedsAFullBar()
    {
        // At 5 per second, 2.2 s adds 10, because only whole seconds count.
        Player.XiuweiSpeed = 5;
        Do("tick 2.2");
        Assert.Equal(10, Player.XiuWei);
        Do("click JingjieManager.DuJie");
        Assert.Equal("修为不够，无法渡劫", Message);

        // 1500 against a 1000 bar: the breakthrough keeps the 500 surplus, and the next bar is
        // 2000.
        Player.XiuWei = 1500;
        Do("click JingjieManager.DuJie", "tick 0.05");
        Assert.Equal("练气期2阶", Text("Realm"));
        Assert.Equal(500, Player.XiuWei);
        Assert.Equal(2000, Player.MaxXiuWei);
        // The breakthrough raises the base stats to these values, and the attack label shows the
        // new 22 after the tick.
        Assert.Equal((22, 210, 6, 11, 6), (Player.baseattack, Player.baseHP, Player.basedef, Player.baseSystem, Player.XiuweiSpeed));
        Assert.Equal("攻击力：22", Text("PlayerAttack"));
    }

    [Fact]
    public void BreakthroughStepsGrowTenfoldFromRealm100AndStopAtTheLast()
    {
        var jingjie = Get<JingjieManager>();
        // Up to realm 99 the bar grows by 1000 per realm: 1000 + 99 * 1000 = 100000.
        jingjie.currentJingjie = 98;
        Player.XiuWei = Player.MaxXiuWei;
        Do("click JingjieManager.DuJie");
        Assert.Equal(1000 + 99 * 1000, Player.MaxXiuWei);
        Player.XiuWei = Player.MaxXiuWei;
        // From realm 100 the step is 10000: 100000 + 100 * 10000 = 1100000, and a bar filled
        // exactly leaves 0.
        Do("click JingjieManager.DuJie");
        Assert.Equal(100000 + 100 * 10000, Player.MaxXiuWei);
        Assert.Equal(0, Player.XiuWei);

        // At the last index, 378, a breakthrough keeps the index, and the realm label shows the
        // final realm.
        jingjie.currentJingjie = jingjie.JingJie.Count - 1;
        Player.XiuWei = Player.MaxXiuWei;
        Do("click JingjieManager.DuJie", "tick 0.05");
        Assert.Equal(378, jingjie.currentJingjie);
        Assert.Equal("仙尊99阶", Text("Realm"));
    }
}
