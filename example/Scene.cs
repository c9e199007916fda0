/*
 * Builds in code the object tree, assets and references the game's scripts expect. Build first
 * creates UI objects under a root Canvas with the Make, Label, Panel, Bag and SlotObject helpers,
 * then the item assets and tiered prize pools, the show lists and the prefabs, and last adds each
 * script to one ScriptManager object and fills its public fields with what was built. The arrays
 * built early are read later by position, so their orders tie slot, grid and text roles together.
 * Host calls Build after Engine.Reset and before Engine.Load; Get, Find and TextOf read the built
 * scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code as the Unity editor would have laid it out: the
/// "ScriptManager" object with every manager, the UI they write to, the bags, the prize pools with
/// their item assets, and the prefabs. Sprites are blank placeholders.
/// </summary>
public sealed class Scene
{
    /// <summary>
    /// Tier names indexed by rarity − 1, so the item builders accept rarity 1 to 4 only; any other
    /// value throws an IndexOutOfRangeException.
    /// </summary>
    static readonly string[] Tiers = { "凡品", "灵品", "仙品", "神品" };

    /// <summary>
    /// Set by Build to the object carrying every script; Get reads from it and is usable only after
    /// Build.
    /// </summary>
    public GameObject Manager { get; private set; }

    public T Get<T>() => Manager.GetComponent<T>();

    /// <summary>The scene's object of that name, inactive ones included.</summary>
    public static GameObject Find(string name) => Engine.SceneObjects().First(g => g.name == name);

    /// <summary>
    /// Find uses First, which throws InvalidOperationException when no scene object has that name.
    /// </summary>
    public static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    public static Scene Build()
    {
        var scene = new Scene();
        // One blank sprite shared by every slot Image and handed to the three delete scripts as
        // whiteimage.
        var white = new Sprite { name = "White" };
        // The root of the UI; Make with no parent leaves it at the top of the hierarchy.
        var canvas = Make("Canvas");

        // 敌人与关卡
        var enemyName = Label("EnemyName", canvas);
        var enemyHP = Label("EnemyHP", canvas);
        var level = Label("Level", canvas);
        var healthBar = Make("HealthBar", canvas).AddComponent<Image>();
        var realm = Label("Realm", canvas);
        var xiuWei = Label("XiuWei", canvas);
        var playerInfo = Make("PlayerInfo", canvas);
        // PlayerState.RefreshInfo writes text[0] to text[9] by index, so this order fixes which
        // stat goes where: name, HP, attack, defence, crit, system, crit damage, attack speed,
        // lingShi, system energy.
        var playerTexts = new[] { "PlayerName", "PlayerHP", "PlayerAttack", "PlayerDefence", "PlayerCrit", "PlayerSystem",
            "PlayerCritDamage", "PlayerAttackSpeed", "LingShi", "SystemEnergy" }.Select(n => Label(n, playerInfo)).ToArray();
        var message = Label("Message", canvas);
        // Starts hidden; MessageUI activates it for each message and hides it again.
        message.gameObject.SetActive(false);
        var damageParent = Make("DamageParent", canvas);
        // DamageText sits directly under the Canvas, apart from DamageParent, which is passed to
        // GameCore separately.
        var damageText = Label("DamageText", canvas);
        var damageAnim = Make("DamageAnimation", canvas).AddComponent<Animator>();

        // 装备栏、法宝栏、技能栏
        var equipped = Make("Equipped", canvas);
        // Index 0 to 3 is always Jian, KuiJia, KuZi, Xie; DataSave, ChangeEqument, DelectEqument
        // and ItemChaiInfo all read the four slots by these positions.
        var zbSlots = new[] { "Jian", "KuiJia", "KuZi", "Xie" }.Select(n => SlotObject<Slot>(n, equipped, white)).ToArray();
        var fbSlots = new[] { "FaBao1", "FaBao2", "FaBao3", "FaBao4" }.Select(n => SlotObject<SlotFB>(n, equipped, white)).ToArray();
        var skillSlots = new[] { "SkillShangHai", "SkillHuiFu", "SkillSystem", "SkillOther" }
            .Select(n => SlotObject<SlotSkill>(n, equipped, white)).ToArray();
        // Each charge Image pairs by index with the skill slot of the same kind and goes to
        // ItemChaiInfoSkill in that order.
        var charges = new[] { "ShangHaiCharge", "HuiFuCharge", "SystemCharge", "OtherCharge" }
            .Select(n => Make(n, equipped).AddComponent<Image>()).ToArray();
        // A Panel of 6 holds a title plus five numbered Texts, ZBSlotInfo1 to ZBSlotInfo5; the
        // skill panel's 3 gives two.
        var zbSlotInfo = Panel("ZBSlotInfo", canvas, 6);
        var fbSlotInfo = Panel("FBSlotInfo", canvas, 6);
        var skillSlotInfo = Panel("SkillSlotInfo", canvas, 3);

        // 背包
        var zbBag = ScriptableObject.CreateInstance<inventory>();
        var fbBag = ScriptableObject.CreateInstance<inventoryFB>();
        var skillBag = ScriptableObject.CreateInstance<inventorySkill>();
        // With the default of 9, the equipment bag gets a panel named ItemInfo with Texts
        // ZBBagInfo1 to ZBBagInfo8; the grids come back in the order given, matching the slot
        // kinds.
        var (zbBagPanel, zbItemInfo, zbGrids) = Bag("ZBBag", "ItemInfo", canvas, new[] { "JianGrid", "KuiJiaGrid", "KuZiGrid", "XieGrid" });
        var (fbBagPanel, fbItemInfo, fbGrids) = Bag("FBBag", "ItemInfoFB", canvas, new[] { "FB1Grid", "FB2Grid", "FB3Grid", "FB4Grid" });
        // The skill bag passes 6, so its info panel has five numbered Texts.
        var (skillBagPanel, skillItemInfo, skillGrids) = Bag("SkillBag", "ItemInfoSkill", canvas,
            new[] { "ShangHaiGrid", "HuiFuGrid", "SystemGrid", "OtherGrid" }, 6);

        // 物品与奖池
        var starters = new[]
        {
            Equipment("新手木剑", ZhuangBeiType.Jian, 1, att: 3), Equipment("棒棒剑", ZhuangBeiType.Jian, 1, att: 6),
            Equipment("金光盔甲", ZhuangBeiType.KuiJia, 1, def: 5), Equipment("布裤", ZhuangBeiType.KuZi, 1, hp: 20),
            Equipment("草鞋", ZhuangBeiType.Xie, 1, crit: 1)
        };
        // Like the five starters above, the starter skill goes only to GetSlot; starters 0 and 1,
        // both swords, also go to DataSave as zbitem and zbitem2.
        var starterSkill = Skill("新手剑诀", SkillType.ShangHai, 1, 1, 1, 1);
        var zbPools = new inventory[4];
        var fbPools = new inventoryFB[4];
        var skillPools = new inventorySkill[4];
        // t is the rarity and t − 1 the pool index, and each stat scales with t: at t = 3 the pool
        // holds a sword with att 15, armour with def 9, leg guards with hp 90 and boots with crit
        // 3.
        for (int t = 1; t <= 4; t++)
        {
            zbPools[t - 1] = ScriptableObject.CreateInstance<inventory>();
            zbPools[t - 1].ZhuangBeiItemList.AddRange(new[]
            {
                Equipment(Tiers[t - 1] + "剑", ZhuangBeiType.Jian, t, att: 5 * t),
                Equipment(Tiers[t - 1] + "盔甲", ZhuangBeiType.KuiJia, t, def: 3 * t),
                Equipment(Tiers[t - 1] + "护腿", ZhuangBeiType.KuZi, t, hp: 30 * t),
                Equipment(Tiers[t - 1] + "战靴", ZhuangBeiType.Xie, t, crit: t)
            });
            // Treasures scale the same way, one per FaBaoType; at t = 2 they give attSpeed 0.2,
            // critDamage 0.4, system 4 and crit 2.
            fbPools[t - 1] = ScriptableObject.CreateInstance<inventoryFB>();
            fbPools[t - 1].FaBaoItemList.AddRange(new[]
            {
                Treasure(Tiers[t - 1] + "疾风铃", FaBaoType.FB1, t, attSpeed: 0.1f * t),
                Treasure(Tiers[t - 1] + "血煞珠", FaBaoType.FB2, t, critDamage: 0.2f * t),
                Treasure(Tiers[t - 1] + "玄光镜", FaBaoType.FB3, t, system: 2 * t),
                Treasure(Tiers[t - 1] + "天眼符", FaBaoType.FB4, t, crit: t)
            });
            // Damage is 2t for the ShangHai skill, 10t for HuiFu (which also gets defance 5), t
            // for System and 0 for Other; at t = 4 that is 8, 40, 4 and 0.
            skillPools[t - 1] = ScriptableObject.CreateInstance<inventorySkill>();
            skillPools[t - 1].SkillItemList.AddRange(new[]
            {
                Skill(Tiers[t - 1] + "剑诀", SkillType.ShangHai, t, 2 * t, 1, 1),
                Skill(Tiers[t - 1] + "回春术", SkillType.HuiFu, t, 10 * t, 5, 1),
                Skill(Tiers[t - 1] + "系统冲击", SkillType.System, t, t, 1, 1),
                Skill(Tiers[t - 1] + "聚能术", SkillType.Other, t, 0, 0, 0)
            });
        }

        // 图鉴
        var zbShow = ShowList<InventoryManagerShow, Slot, ItemUIManagerShow>("ZBShow", canvas, 7, white);
        zbShow.mybag = ScriptableObject.CreateInstance<inventory>();
        zbShow.mybag.ZhuangBeiItemList.AddRange(starters.Concat(zbPools.SelectMany(p => p.ZhuangBeiItemList)));
        var fbShow = ShowList<InventoryManagerFBShow, SlotFB, ItemUIManagerShowFB>("FBShow", canvas, 7, white);
        fbShow.mybag = ScriptableObject.CreateInstance<inventoryFB>();
        // The treasure and skill lists hold only their 16 pool items each; the starter skill is
        // not among them.
        fbShow.mybag.FaBaoItemList.AddRange(fbPools.SelectMany(p => p.FaBaoItemList));
        var skillShow = ShowList<InventoryManagerSkillShow, SlotSkill, ItemUIManagerShowSkill>("SkillShow", canvas, 3, white);
        skillShow.mybag = ScriptableObject.CreateInstance<inventorySkill>();
        skillShow.mybag.SkillItemList.AddRange(skillPools.SelectMany(p => p.SkillItemList));

        // 抽奖结果、排行榜、升级、广告、登录、云存档、离线
        var drawResults = Make("DrawResults", canvas);
        // The result panel and each of its 11 Images start hidden; ChouJiangManager gets the panel
        // and the Images as an array.
        drawResults.SetActive(false);
        var results = Enumerable.Range(0, 11).Select(i =>
        {
            var image = Make("Result" + i, drawResults).AddComponent<Image>();
            Label("ResultName" + i, image.gameObject);
            image.gameObject.SetActive(false);
            return image;
        }).ToArray();
        var ranking = Make("Ranking", canvas);
        // Ten name and ten level Texts, paired by index for RankingList.
        var rankNames = Enumerable.Range(0, 10).Select(i => Label("RankName" + i, ranking)).ToArray();
        var rankLevels = Enumerable.Range(0, 10).Select(i => Label("RankLevel" + i, ranking)).ToArray();
        // Order is equipment, treasure, skill, matching SystemAddEnger's three info Texts below.
        var upgradeTexts = new[] { "ZBUpgradeInfo", "FBUpgradeInfo", "SkillUpgradeInfo" }.Select(n => Label(n, canvas)).ToArray();
        var adTimers = new[] { "AdTimer1", "AdTimer2", "AdTimer3" }.Select(n => Label(n, canvas)).ToArray();
        var loginText = Label("LoginText", canvas);
        // These labels serve as buttons and are handed on as GameObjects, not Texts.
        var taptapButton = Label("TapTapButton", canvas, "TapTap登录").gameObject;
        var beginGameButton = Label("BeginGameButton", canvas, "开始游戏").gameObject;
        var cloudSave = Make("CloudSave", canvas);
        var saveTime = Label("SaveTime", cloudSave);
        var uploadPanel = Label("UploadPanel", cloudSave, "上传云存档").gameObject;
        var downloadPanel = Label("DownloadPanel", cloudSave, "下载云存档").gameObject;
        var offlineText = Label("OfflineXiuWei", canvas);
        // BeginPanel and, inside it, the UserName field and EnterButton all start hidden; Host's
        // type command refuses UserName until it is active in the hierarchy.
        var beginPanel = Make("BeginPanel", canvas);
        beginPanel.SetActive(false);
        var intro = Label("IntroText", beginPanel, "天地灵气复苏，系统降临。少年，踏上你的修仙之路吧！");
        var userName = Make("UserName", beginPanel).AddComponent<InputField>();
        userName.gameObject.SetActive(false);
        var enterButton = Label("EnterButton", beginPanel, "进入游戏").gameObject;
        enterButton.SetActive(false);
        // Index 0, 1 and 2 feed GameCore's fight, background and enemy-attack audio fields.
        var audio = new[] { "FightAudio", "BackgroundAudio", "EnemyAttackAudio" }.Select(n => Make(n, canvas).AddComponent<AudioSource>()).ToArray();

        // 预制体
        var zbSlotPrefab = Prefab<Slot, ItemUImanager>("ZBSlot", "ZBItem", white);
        var fbSlotPrefab = Prefab<SlotFB, ItemUImanagerFB>("FBSlot", "FBItem", white);
        var skillSlotPrefab = Prefab<SlotSkill, ItemUImanagerSkill>("SkillSlot", "SkillItem", white);
        // The damage prefab carries a Text beside DamageUI and is handed to GameCore as DamagePre.
        var damagePrefab = new GameObject("DamagePre");
        damagePrefab.AddComponent<Text>();
        damagePrefab.AddComponent<DamageUI>();
        Engine.MarkPrefab(damagePrefab);

        // 脚本管理器
        var manager = scene.Manager = new GameObject("ScriptManager") { tag = "ScriptManager" };
        var player = manager.AddComponent<PlayerState>();
        player.text = playerTexts;
        manager.AddComponent<MessageUI>().messageText = message;
        manager.AddComponent<GetEnemy>();
        var gameCore = manager.AddComponent<GameCore>();
        gameCore.fightAudio = audio[0];
        gameCore.backgrounAudio = audio[1];
        gameCore.enemyAttackAudio = audio[2];
        gameCore.damageText = damageText;
        gameCore.damageAnim = damageAnim;
        gameCore.DamagePre = damagePrefab;
        gameCore.damageParent = damageParent;
        gameCore.healthImage = healthBar;
        gameCore.enName = enemyName;
        gameCore.eneHP = enemyHP;
        gameCore.currentText = level;
        var jingjie = manager.AddComponent<JingjieManager>();
        jingjie.jingjieNum = realm;
        jingjie.Xiuwei = xiuWei;
        var systemAdd = manager.AddComponent<SystemAddEnger>();
        systemAdd.zbInfoText = upgradeTexts[0];
        systemAdd.fbInfoText = upgradeTexts[1];
        systemAdd.skillInfoText = upgradeTexts[2];
        // Each draw tuple sets the player's bag followed by the rarity 1 to 4 pools in order.
        var draw = manager.AddComponent<ChouJiangManager>();
        (draw.zbBag, draw.zbBagRay1, draw.zbBagRay2, draw.zbBagRay3, draw.zbBagRay4) = (zbBag, zbPools[0], zbPools[1], zbPools[2], zbPools[3]);
        (draw.fbBag, draw.fbBagRay1, draw.fbBagRay2, draw.fbBagRay3, draw.fbBagRay4) = (fbBag, fbPools[0], fbPools[1], fbPools[2], fbPools[3]);
        (draw.skillBag, draw.skillRay1, draw.skillRay2, draw.skillRay3, draw.skillRay4) = (skillBag, skillPools[0], skillPools[1], skillPools[2], skillPools[3]);
        draw.ShowPanel = drawResults;
        draw.showResult = results;
        // Each inventory manager gets its bag, the four grids in bag order and that kind's slot
        // prefab.
        var zbManager = manager.AddComponent<InventoryManager>();
        zbManager.mybag = zbBag;
        (zbManager.slotJianGrid, zbManager.slotKuiJiaGrid, zbManager.slotKuZiGrid, zbManager.slotXieGrid) = (zbGrids[0], zbGrids[1], zbGrids[2], zbGrids[3]);
        zbManager.slotPrefab = zbSlotPrefab;
        var fbManager = manager.AddComponent<InventoryManagerFB>();
        fbManager.mybag = fbBag;
        (fbManager.slotFB1Grid, fbManager.slotFB2Grid, fbManager.slotFB3Grid, fbManager.slotFB4Grid) = (fbGrids[0], fbGrids[1], fbGrids[2], fbGrids[3]);
        fbManager.slotPrefab = fbSlotPrefab;
        var skillManager = manager.AddComponent<InventoryManagerSkill>();
        skillManager.mybag = skillBag;
        (skillManager.slotSkillshanghaiGrid, skillManager.slotSkillhuifuGrid, skillManager.slotSkillsystemGrid, skillManager.slotSkillotherGrid) =
            (skillGrids[0], skillGrids[1], skillGrids[2], skillGrids[3]);
        skillManager.slotPrefab = skillSlotPrefab;
        manager.AddComponent<ItemSavingData>();
        // DataSave reaches the treasure and skill inventories through their managers but the
        // equipment slots directly.
        var dataSave = manager.AddComponent<DataSave>();
        (dataSave.fbbag, dataSave.skillbag, dataSave.gamecore) = (fbManager, skillManager, gameCore);
        (dataSave.zbjian, dataSave.zbkui, dataSave.zbku, dataSave.zbxie) = (zbSlots[0], zbSlots[1], zbSlots[2], zbSlots[3]);
        (dataSave.zbitem, dataSave.zbitem2) = (starters[0], starters[1]);
        var change = manager.AddComponent<ChangeEqument>();
        (change.playerzbJian, change.playerzbKuiJia, change.playerzbKuZi, change.playerzbXie) = (zbSlots[0], zbSlots[1], zbSlots[2], zbSlots[3]);
        (change.bag, change.infoPanel) = (zbBag, zbItemInfo);
        // ChangeEqumentFB stores the treasure slots FaBao1 to FaBao4 in fields that carry the
        // equipment slot names, in that order.
        var changeFB = manager.AddComponent<ChangeEqumentFB>();
        (changeFB.playerzbJian, changeFB.playerzbKuiJia, changeFB.playerzbKuZi, changeFB.playerzbXie) = (fbSlots[0], fbSlots[1], fbSlots[2], fbSlots[3]);
        (changeFB.bag, changeFB.infoPanel) = (fbBag, fbItemInfo);
        var changeSkill = manager.AddComponent<ChangeEqumentSkill>();
        (changeSkill.playershanghai, changeSkill.playerhuixue, changeSkill.playerSystem, changeSkill.playerOther) =
            (skillSlots[0], skillSlots[1], skillSlots[2], skillSlots[3]);
        (changeSkill.bag, changeSkill.infoPanel) = (skillBag, skillItemInfo);
        // The delete scripts get the equipped slots, the player's bag, the slot info panel built
        // by Panel and the shared blank sprite.
        var delect = manager.AddComponent<DelectEqument>();
        (delect.zhuangbeiJian, delect.zhuangbeiKuiJia, delect.zhuangbeiKuZi, delect.zhuangbeiXie) = (zbSlots[0], zbSlots[1], zbSlots[2], zbSlots[3]);
        (delect.ZhuangBeiBag, delect.ZBItemoInfo, delect.whiteimage) = (zbBag, zbSlotInfo, white);
        var delectFB = manager.AddComponent<DelectEqumentFB>();
        (delectFB.fabao1, delectFB.fabao2, delectFB.fabao3, delectFB.fabao4) = (fbSlots[0], fbSlots[1], fbSlots[2], fbSlots[3]);
        (delectFB.FaBaoBag, delectFB.FBItemoInfo, delectFB.whiteimage) = (fbBag, fbSlotInfo, white);
        var delectSkill = manager.AddComponent<DelectEqumentSkill>();
        (delectSkill.shanghai, delectSkill.huixue, delectSkill.Systemliliang, delectSkill.othershuxing) = (skillSlots[0], skillSlots[1], skillSlots[2], skillSlots[3]);
        (delectSkill.SkillBag, delectSkill.SkillItemoInfo, delectSkill.whiteimage) = (skillBag, skillSlotInfo, white);
        var chai = manager.AddComponent<ItemChaiInfo>();
        (chai.zbJian, chai.zbKuiJia, chai.zbKuZi, chai.zbXie, chai.InfoPanel) = (zbSlots[0], zbSlots[1], zbSlots[2], zbSlots[3], zbSlotInfo);
        var chaiFB = manager.AddComponent<ItemChaiInfoFB>();
        (chaiFB.fabao1, chaiFB.fabao2, chaiFB.fabao3, chaiFB.fabao4, chaiFB.InfoPanel) = (fbSlots[0], fbSlots[1], fbSlots[2], fbSlots[3], fbSlotInfo);
        var chaiSkill = manager.AddComponent<ItemChaiInfoSkill>();
        (chaiSkill.shanghai, chaiSkill.huixue, chaiSkill.systemliliang, chaiSkill.othershuxing) = (skillSlots[0], skillSlots[1], skillSlots[2], skillSlots[3]);
        (chaiSkill.shanghaiImage, chaiSkill.huifuImage, chaiSkill.systemImage, chaiSkill.otherImage) = (charges[0], charges[1], charges[2], charges[3]);
        chaiSkill.InfoPanel = skillSlotInfo;
        // GetSlot gets the player's equipment bag, all five starters in array order and the
        // starter skill.
        var getSlot = manager.AddComponent<GetSlot>();
        getSlot.zhuangbeiInventory = zbBag;
        (getSlot.item, getSlot.bangbangjian, getSlot.jinguangkuijia, getSlot.kuzi, getSlot.xie, getSlot.Skill) =
            (starters[0], starters[1], starters[2], starters[3], starters[4], starterSkill);
        var ads = manager.AddComponent<AdsDemo>();
        (ads.txtTimer, ads.txtTimer2, ads.txtTimer3) = (adTimers[0], adTimers[1], adTimers[2]);
        // AdsReward holds a reference to the AdsDemo on the same object.
        manager.AddComponent<AdsReward>().adManager = ads;
        manager.AddComponent<AnnouncementManager>();
        manager.AddComponent<AntiAddictionManager>();
        var taptap = manager.AddComponent<TaptapManager>();
        (taptap.loginText, taptap.taptapButton, taptap.beginGameButton, taptap.cloudSave) = (loginText, taptapButton, beginGameButton, cloudSave);
        var saveLoad = manager.AddComponent<TaptapSaveLoad>();
        (saveLoad.saveTimeText, saveLoad.updatePanel, saveLoad.downloadPanel) = (saveTime, uploadPanel, downloadPanel);
        var begin = manager.AddComponent<BeginGamesManager>();
        (begin.datasave, begin.beginPanel, begin.userName, begin.enterButton) = (dataSave, beginPanel, userName, enterButton);
        // MyTextChar goes on the intro label whose text was set above; its Start reads that text,
        // clears the label and then prints it one character per charSeconds.
        begin.infoText = intro.gameObject.AddComponent<MyTextChar>();
        var rankingList = manager.AddComponent<RankingList>();
        (rankingList.itemNameText, rankingList.itemCurrentEnemyText) = (rankNames, rankLevels);
        manager.AddComponent<OfflineMgr>().offlineText = offlineText;
        return scene;
    }

    /// <summary>
    /// Passing null as parent puts the object at the root, which the Canvas and all prefabs rely
    /// on.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        return gameObject;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>An inactive panel with a title and count - 1 numbered Texts below it.</summary>
    static GameObject Panel(string name, GameObject parent, int texts, string textName = null)
    {
        // Example: Panel("ZBSlotInfo", canvas, 6) makes ZBSlotInfoTitle showing "ZBSlotInfo" and
        // empty ZBSlotInfo1 to ZBSlotInfo5; textName, when given, replaces only the Text names,
        // never the panel's own name or its title content.
        var panel = Make(name, parent);
        textName ??= name;
        Label(textName + "Title", panel, name);
        for (int i = 1; i < texts; i++)
            Label(textName + i, panel);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>A bag: its info panel beside a folder of grids, so a slot finds the panel three levels up.</summary>
    static (GameObject, GameObject, GameObject[]) Bag(string name, string infoName, GameObject parent, string[] grids, int texts = 9)
    {
        // Names follow the bag: ZBBag holds ItemInfo and ZBBagGrids, whose children are JianGrid
        // to XieGrid.
        var bag = Make(name, parent);
        var info = Panel(infoName, bag, texts, name + "Info");
        var folder = Make(name + "Grids", bag);
        return (bag, info, grids.Select(g => Make(g, folder)).ToArray());
    }

    /// <summary>An equipped slot: the slot script, its Image and a Text child.</summary>
    static T SlotObject<T>(string name, GameObject parent, Sprite white) where T : MonoBehaviour, new()
    {
        var slot = Make(name, parent);
        var image = slot.AddComponent<Image>();
        image.sprite = white;
        var label = Label(name + "Name", slot);
        var script = slot.AddComponent<T>();
        // Wires the Image and the Name label into whichever of the three slot types T is; any
        // other T is returned unwired.
        switch (script)
        {
            case Slot s: (s.slotImage, s.slotNum) = (image, label); break;
            case SlotFB s: (s.slotImage, s.slotNum) = (image, label); break;
            case SlotSkill s: (s.slotImage, s.slotNum) = (image, label); break;
        }
        return script;
    }

    static TSlot Prefab<TSlot, THandler>(string name, string labelName, Sprite white)
        where TSlot : MonoBehaviour, new() where THandler : MonoBehaviour, new()
    {
        var slot = SlotObject<TSlot>(name, null, white);
        // Transform.Find looks only at direct children, so this relies on SlotObject's label being
        // named name + "Name".
        slot.gameObject.transform.Find(name + "Name").gameObject.name = labelName;
        slot.gameObject.AddComponent<THandler>();
        Engine.MarkPrefab(slot.gameObject);
        return slot;
    }

    /// <summary>A show list on its own inactive panel: the ItemInfo panel beside its grid.</summary>
    static TList ShowList<TList, TSlot, THandler>(string name, GameObject parent, int texts, Sprite white)
        where TList : MonoBehaviour, new() where TSlot : MonoBehaviour, new() where THandler : MonoBehaviour, new()
    {
        var panel = Make(name, parent);
        panel.SetActive(false);
        Panel("ItemInfo", panel, texts, name + "Info");
        var grid = Make(name + "Grid", panel);
        var list = panel.AddComponent<TList>();
        // Each show list has its own slot prefab, such as ZBShowSlot with label ZBShowItem.
        var prefab = Prefab<TSlot, THandler>(name + "Slot", name + "Item", white);
        switch (list)
        {
            // The cast through object is needed because a generic TSlot cannot convert straight to
            // Slot; it holds because each call site pairs the list type with its own slot type.
            case InventoryManagerShow l: (l.slotGrid, l.slotPrefab) = (grid, (Slot)(object)prefab); break;
            case InventoryManagerFBShow l: (l.slotGrid, l.slotPrefab) = (grid, (SlotFB)(object)prefab); break;
            case InventoryManagerSkillShow l: (l.slotGrid, l.slotPrefab) = (grid, (SlotSkill)(object)prefab); break;
        }
        return list;
    }

    static ZhuangBeiItem Equipment(string name, ZhuangBeiType type, int rarity, float att = 0, float hp = 0, float def = 0, float crit = 0)
    {
        // The asset name, itemName and the sprite's name are all the given name; itemInfo joins
        // the rarity's tier name to a fixed suffix.
        var item = ScriptableObject.CreateInstance<ZhuangBeiItem>();
        (item.name, item.itemName, item.itemImage, item.zhuangbeiType, item.Rarity) = (name, name, new Sprite { name = name }, type, rarity);
        (item.att, item.hp, item.def, item.baojilv, item.itemInfo) = (att, hp, def, crit, Tiers[rarity - 1] + "装备");
        return item;
    }

    static FaBaoItem Treasure(string name, FaBaoType type, int rarity, float attSpeed = 0, float critDamage = 0, float system = 0, float crit = 0)
    {
        var item = ScriptableObject.CreateInstance<FaBaoItem>();
        (item.name, item.itemName, item.itemImage, item.FaBaoType, item.Rarity) = (name, name, new Sprite { name = name }, type, rarity);
        (item.attSpeed, item.baojishanghai, item.system, item.baojilv, item.itemInfo) = (attSpeed, critDamage, system, crit, Tiers[rarity - 1] + "法宝");
        return item;
    }

    static SkillItem Skill(string name, SkillType type, int rarity, int damage, int defance, int beiShu)
    {
        var item = ScriptableObject.CreateInstance<SkillItem>();
        (item.name, item.itemName, item.itemImage, item.SkillType, item.Rarity) = (name, name, new Sprite { name = name }, type, rarity);
        (item.Damage, item.Defance, item.BeiShu, item.itemInfo) = (damage, defance, beiShu, Tiers[rarity - 1] + "技能");
        return item;
    }
}
