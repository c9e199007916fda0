/*
 * Keeps one player's progress on disk in two files and restores it at start. Start collects the
 * sibling components that hold stats, equipment slots, JingjieManager, GameCore and the three
 * bags, then calls LoadFromJson only when the player file exists. A save writes the stats through
 * SaveSystem as JSON whose values are encrypted strings built by SavingData. It then snapshots the
 * bags into ItemSavingData and writes that through GameSaveManager. Loading reverses this:
 * LoadData decrypts and parses each value back into the components, the bag file refills
 * ItemSavingData, and ItemLoadManager rebuilds the bag lists from it.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Expects PlayerState, ChangeEqument, ChangeEqumentFB, ChangeEqumentSkill, JingjieManager,
/// GameCore, ItemSavingData and the three inventory managers on the same GameObject, because Start
/// fetches every one of them with GetComponent.
/// </summary>
public class DataSave : MonoBehaviour
{
    BinaryFormatter formatter = new BinaryFormatter();

    /// <summary>
    /// Filled by Start and dereferenced without checks by SavingData and LoadData, so neither may
    /// run before Start.
    /// </summary>
    PlayerState player;
    private ItemSavingData itemSaveData;
    ChangeEqument zhuangbeiPlayer;
    ChangeEqumentFB fabaoPlayer;
    ChangeEqumentSkill skillPlayer;

    JingjieManager jingjie;

    //背包生成物体
    InventoryManager zbbag;
    /// <summary>
    /// Although public, Start overwrites these and gamecore with the GetComponent result, replacing
    /// any inspector assignment.
    /// </summary>
    public InventoryManagerFB fbbag;
    public InventoryManagerSkill skillbag;

    public GameCore gamecore;

    /// <summary>
    /// Sums Time.deltaTime across frames, so the check in Update compares total elapsed seconds; at
    /// 60 frames per second about 61 frames pass before it exceeds 1.
    /// </summary>
    public float waitTime;

    /// <summary>
    /// The four equipment slots whose item and sprite are saved and restored; Start does not look
    /// them up, so they must be assigned before a save or load runs.
    /// </summary>
    public Slot zbjian;
    public Slot zbkui;
    public Slot zbku;
    public Slot zbxie;

    public ZhuangBeiItem zbitem;
    public ZhuangBeiItem zbitem2;

    /// <summary>
    /// Passed to every encrypt and decrypt call and used as the raw UTF-8 key bytes; its 32
    /// characters give a 256-bit key, and changing it makes existing saves fail to decrypt.
    /// </summary>
    private readonly string keyValue = "01234567890333456453212311678901";//秘钥

    /// <summary>
    /// Start's existence check, SaveByJson and LoadFromJson all use this name, so changing it moves
    /// both the check and the save target together; the bag file name is fixed separately.
    /// </summary>
    public string PLAYER_DATA_FILE_NAME = "PlayerData.dragon";//存档名
    private const string BeiBaoItemName = "BeiBaoInfo.dragon";

    #region Start方法
    /// <summary>
    /// Component lookup must come before the load, since LoadData writes straight into these
    /// components.
    /// </summary>
    void Start()
    {
        //调用ItemSavingData类
        itemSaveData = GetComponent<ItemSavingData>();

        //先定义，不然玩家数据无法存储
        player = GetComponent<PlayerState>();
        //其他脚本调用id也就是定义，不然旧数据无法存储
        zhuangbeiPlayer = GetComponent<ChangeEqument>();
        fabaoPlayer = GetComponent<ChangeEqumentFB>();
        skillPlayer = GetComponent<ChangeEqumentSkill>();
        jingjie = GetComponent<JingjieManager>();
        gamecore = GetComponent<GameCore>();


        zbbag = GetComponent<InventoryManager>();
        fbbag = GetComponent<InventoryManagerFB>();
        skillbag = GetComponent<InventoryManagerSkill>();


        // Gating the load here matters because SaveSystem.LoadFromJson reads the file with
        // File.ReadAllText, which throws when the file is missing; the bag file gets no such check
        // here because GameSaveManager.LoadGame checks it itself.
        if (File.Exists(Application.persistentDataPath + "/" + PLAYER_DATA_FILE_NAME))
        {
            LoadFromJson();

        }
    }
    #endregion

    private void Update()
    {
        waitTime += Time.deltaTime;

        // Once the total passes 1, this method calls SaveByJson on every frame; it does not reset
        // waitTime.
        if (waitTime > 1)
        {
            SaveByJson();
        }
    }

    //测试用
    public void ChangeState()
    {
        player.Name = "测试玩家";
    }

    #region Json存储
    /// <summary>
    /// Writes the player file first, then the bag file; the two writes are independent, so a
    /// failure in one leaves the other file as written.
    /// </summary>
    public void SaveByJson()
    {
        SaveSystem.SaveByJson(PLAYER_DATA_FILE_NAME, SavingData());
        ItemSaveData();
        // The snapshot has to run before GameSaveManager.SaveGame, otherwise the bag file would
        // hold the arrays from the previous save.
        itemSaveData.SaveGame();

        // GameSaveManager serializes the whole ItemSavingData component with JsonUtility, so its
        // public item arrays are what reach the bag file.
        GameSaveManager.SaveGame(BeiBaoItemName, itemSaveData);
    }

    private void ItemSaveData()
    {
    }
    #endregion

    #region Json读取以及第三次按优先级读取
    public void LoadFromJson()
    {
        // Any SaveData field absent from an older file comes back null, and passing null to
        // ConductDecrypt throws, so adding a field to SaveData breaks loading of files written
        // before it.
        SaveData saveData = SaveSystem.LoadFromJson<SaveData>(PLAYER_DATA_FILE_NAME);

        if (saveData != null)
        {
            LoadData(saveData);
            // Must run before ItemLoadManager, which reads the arrays this call overwrites; if the
            // bag file is missing, the arrays keep whatever they held and
            // InventoryManager.RefreshItem still runs inside LoadGame.
            GameSaveManager.LoadGame(BeiBaoItemName, itemSaveData);


            //先把背包物品基本定义一下
            ItemLoadManager();
            ItemLoadData();

        }
    }

    #region 背包加载方法
    private void ItemLoadManager()
    {
        //前言，这里的zbbb为背包的数据存储类，通过读取JSON赋值，赋值给就存放在背包类的zuangbeiitemlist里面了 jsonitemsaving调用的方法
        //然后调用刷新背包的方法去生成了生成的method是用IDbaseutilty类去调用找到id 然后生成图片，原来的毛病是存储错误，通过ID生成

        //在每次刷新前先删除，这样可以防止生成的物品重叠，否则会导致生成物品越来越多
        zbbag.mybag.ZhuangBeiItemList.Clear();
        fbbag.mybag.FaBaoItemList.Clear();
        skillbag.mybag.SkillItemList.Clear();



        // Appends in array order, so each bag comes back in the same order ItemSavingData.SaveGame
        // copied it.
        for (int i = 0; i < itemSaveData.zbitem.Length; i++)
        {
            zbbag.mybag.ZhuangBeiItemList.Add(itemSaveData.zbitem[i]);
        }

        for (int i = 0; i < itemSaveData.fabaoitem.Length; i++)
        {
            fbbag.mybag.FaBaoItemList.Add(itemSaveData.fabaoitem[i]);
        }

        for (int i = 0; i < itemSaveData.skillitem.Length; i++)
        {
            skillbag.mybag.SkillItemList.Add(itemSaveData.skillitem[i]);
        }

        // Refreshes only after all three lists are refilled, so each manager redraws from the
        // restored contents.
        InventoryManager.RefreshItem();
        InventoryManagerFB.RefreshItem();
        InventoryManagerSkill.RefreshItem();

    }

    private void ItemLoadData()
    {
    }
    #endregion
    #endregion

    //存储
    #region Json数据写入

    private SaveData SavingData()
    {
        // Builds the encrypted snapshot. Each stat goes through ToString under the current
        // culture, then encryption, then Base64; for example, a baseattack of 12.5 becomes "12.5",
        // whose 4 bytes pad to one 16-byte block and give a 24-character string. Slot items and
        // sprites are stored unencrypted. The three bag fields are set to null because bag
        // contents go to the separate bag file. The tempAttack, tempDefan, tempCRIT, tempSystem,
        // tempCRATT and tempAttSpeed values are stored under the Max-prefixed names, while MaxHP
        // and MaxXiuWei map to same-named fields.
        return new SaveData()
        {

            #region 属性
            //基础属性加密用
            basedef = Encryption.ConductEncryption(player.basedef.ToString(), keyValue),
            baseattack = Encryption.ConductEncryption(player.baseattack.ToString(), keyValue),
            baseCRIT = Encryption.ConductEncryption(player.baseCRIT.ToString(), keyValue),
            baseSystem = Encryption.ConductEncryption(player.baseSystem.ToString(), keyValue),
            baseCRATT = Encryption.ConductEncryption(player.baseCRATT.ToString(), keyValue),
            baseAttSpeed = Encryption.ConductEncryption(player.baseAttSpeed.ToString(), keyValue),
            //存储法宝暴击率因为旧存档的暂时数据无法被存储所以保存一下这个加值

            tempfbcrit = Encryption.ConductEncryption(player.tempfbcrit.ToString(), keyValue),


            #endregion


            #region 三大装备类
            //存装备和花费栏
            zbbag = null,
            //存储法宝栏
            fbbag = null,
            //存储技能栏
            skillbag = null,


            //存储装备栏
            zbjian = zbjian.slotZBItem,
            zbjiansprit = zbjian.slotImage.sprite,
            zbkuijia = zbkui.slotZBItem,
            zbkuijiasprit = zbkui.slotImage.sprite,
            zbkuzi = zbku.slotZBItem,
            zbkuzisprit = zbku.slotImage.sprite,
            zbxie = zbxie.slotZBItem,
            zbxiesprit = zbxie.slotImage.sprite,
            //存储法宝栏
            fabao1 = fabaoPlayer.playerzbJian.slotFBItem,
            fabao2 = fabaoPlayer.playerzbKuiJia.slotFBItem,
            fabao3 = fabaoPlayer.playerzbKuZi.slotFBItem,
            fabao4 = fabaoPlayer.playerzbXie.slotFBItem,

            fabaosprit1 = fabaoPlayer.playerzbJian.slotImage.sprite,
            fabaosprit2 = fabaoPlayer.playerzbKuiJia.slotImage.sprite,
            fabaosprit3 = fabaoPlayer.playerzbKuZi.slotImage.sprite,
            fabaosprit4 = fabaoPlayer.playerzbXie.slotImage.sprite,

            //存储技能栏
            skill1 = skillPlayer.playershanghai.slotSkillItem,
            skill2 = skillPlayer.playerhuixue.slotSkillItem,
            skill3 = skillPlayer.playerSystem.slotSkillItem,
            skill4 = skillPlayer.playerOther.slotSkillItem,

            skillsprit1 = skillPlayer.playershanghai.slotImage.sprite,
            skillsprit2 = skillPlayer.playerhuixue.slotImage.sprite,
            skillsprit3 = skillPlayer.playerSystem.slotImage.sprite,
            skillsprit4 = skillPlayer.playerOther.slotImage.sprite,

            #endregion

            #region 静态数据
            //境界
            currentjingjie = Encryption.ConductEncryption(jingjie.currentJingjie.ToString(), keyValue),

            //玩家名字
            PlayerName = Encryption.ConductEncryption(player.Name, keyValue),

            //静态数据
            HP = Encryption.ConductEncryption(player.HP.ToString(), keyValue),
            Attack = Encryption.ConductEncryption(player.Attack.ToString(), keyValue),
            Defan = Encryption.ConductEncryption(player.Defan.ToString(), keyValue),
            CRIT = Encryption.ConductEncryption(player.CRIT.ToString(), keyValue),
            XiuWei = Encryption.ConductEncryption(player.XiuWei.ToString(), keyValue),
            System = Encryption.ConductEncryption(player.System.ToString(), keyValue),
            CRATT = Encryption.ConductEncryption(player.CRATT.ToString(), keyValue),
            AttSpeed = Encryption.ConductEncryption(player.AttSpeed.ToString(), keyValue),
            lingShi = Encryption.ConductEncryption(player.lingShi.ToString(), keyValue),
            systemEnger = Encryption.ConductEncryption(player.systemEnger.ToString(), keyValue),
            #endregion

            #region 动态数据
            //动态数据
            MaxHP = Encryption.ConductEncryption(player.MaxHP.ToString(), keyValue),
            MaxAttack = Encryption.ConductEncryption(player.tempAttack.ToString(), keyValue),
            MaxDefan = Encryption.ConductEncryption(player.tempDefan.ToString(), keyValue),
            MaxCRIT = Encryption.ConductEncryption(player.tempCRIT.ToString(), keyValue),
            MaxXiuWei = Encryption.ConductEncryption(player.MaxXiuWei.ToString(), keyValue),
            MaxSystem = Encryption.ConductEncryption(player.tempSystem.ToString(), keyValue),
            MaxCRATT = Encryption.ConductEncryption(player.tempCRATT.ToString(), keyValue),
            MaxAttSpeed = Encryption.ConductEncryption(player.tempAttSpeed.ToString(), keyValue),
            #endregion

            #region 修为爆率加速
            zbBaoDi = Encryption.ConductEncryption(player.zbBaoDi.ToString(), keyValue),
            fbBaoDi = Encryption.ConductEncryption(player.fbBaoDi.ToString(), keyValue),
            skillBaoDi = Encryption.ConductEncryption(player.skillBaoDi.ToString(), keyValue),
            XiuweiSpeed = Encryption.ConductEncryption(player.XiuweiSpeed.ToString(), keyValue),
            lingshi1speed = Encryption.ConductEncryption(player.lingshi1speed.ToString(), keyValue),
            lingshi2speed = Encryption.ConductEncryption(player.lingshi2speed.ToString(), keyValue),
            lingshi3speed = Encryption.ConductEncryption(player.lingshi3speed.ToString(), keyValue),
            lingshi4speed = Encryption.ConductEncryption(player.lingshi4speed.ToString(), keyValue),
            lingshi5speed = Encryption.ConductEncryption(player.lingshi5speed.ToString(), keyValue),
            lingshi6speed = Encryption.ConductEncryption(player.lingshi6speed.ToString(), keyValue),
            maxlingshi1 = Encryption.ConductEncryption(player.maxlingshi1.ToString(), keyValue),
            maxlingshi2 = Encryption.ConductEncryption(player.maxlingshi2.ToString(), keyValue),
            maxlingshi3 = Encryption.ConductEncryption(player.maxlingshi3.ToString(), keyValue),
            maxlingshi4 = Encryption.ConductEncryption(player.maxlingshi4.ToString(), keyValue),
            maxlingshi5 = Encryption.ConductEncryption(player.maxlingshi5.ToString(), keyValue),
            maxlingshi6 = Encryption.ConductEncryption(player.maxlingshi6.ToString(), keyValue),
            #endregion

            #region 敌人
            currentEnemy = Encryption.ConductEncryption(gamecore.currentLevel.ToString(), keyValue),
            #endregion

            #region 售卖
            zbnum = Encryption.ConductEncryption(player.zbnum.ToString(), keyValue),
            fbnum = Encryption.ConductEncryption(player.fbnum.ToString(), keyValue),
            skillnum = Encryption.ConductEncryption(player.skillnum.ToString(), keyValue),
            zblingshi = Encryption.ConductEncryption(player.zblingshi.ToString(), keyValue),
            fblingshi = Encryption.ConductEncryption(player.fblingshi.ToString(), keyValue),
            skilllingshi = Encryption.ConductEncryption(player.skilllingshi.ToString(), keyValue),
            #endregion

            #region 生命
            baseHP = Encryption.ConductEncryption(player.baseHP.ToString(), keyValue),
            tempHP = Encryption.ConductEncryption(player.tempHP.ToString(), keyValue),
            #endregion
        };
    }
    #endregion

    #region Json数据加载 ,
    /// <summary>
    /// Mirrors SavingData: each string is decrypted with the same key and parsed with the type the
    /// target field holds, for example float.Parse for baseCRIT and int.Parse for XiuWei. Text that
    /// does not fit, such as "2.5" for an int or a number written under a different culture's
    /// decimal separator, throws FormatException. That stops the load partway and leaves the fields
    /// assigned so far changed.
    /// </summary>
    private void LoadData(SaveData saveData)
    {
        //去data saving类中读取具体的数据方法
        //基础属性加密用
        player.basedef = double.Parse(Decrypt.ConductDecrypt(saveData.basedef, keyValue));
        player.baseattack = double.Parse(Decrypt.ConductDecrypt(saveData.baseattack, keyValue));
        player.baseCRIT = float.Parse(Decrypt.ConductDecrypt(saveData.baseCRIT, keyValue));
        player.baseSystem = double.Parse(Decrypt.ConductDecrypt(saveData.baseSystem, keyValue));
        player.baseCRATT = double.Parse(Decrypt.ConductDecrypt(saveData.baseCRATT, keyValue));
        player.baseAttSpeed = float.Parse(Decrypt.ConductDecrypt(saveData.baseAttSpeed, keyValue));

        //读取暂时法宝暴击率存档
        player.tempfbcrit = float.Parse(Decrypt.ConductDecrypt(saveData.tempfbcrit, keyValue));


        #region 旧数据读取装备

        //读取装备栏
        zbjian.slotZBItem = saveData.zbjian;
        // Each slot's item and sprite are restored as a pair so the slot image matches its item;
        // unlike the stats, these are not decrypted.
        zbjian.slotImage.sprite = saveData.zbjiansprit;
        zbkui.slotZBItem = saveData.zbkuijia;
        zbkui.slotImage.sprite = saveData.zbkuijiasprit;
        zbku.slotZBItem = saveData.zbkuzi;
        zbku.slotImage.sprite = saveData.zbkuzisprit;
        zbxie.slotZBItem = saveData.zbxie;
        zbxie.slotImage.sprite = saveData.zbxiesprit;

        //读取法宝栏
        fabaoPlayer.playerzbJian.slotFBItem = saveData.fabao1;
        fabaoPlayer.playerzbKuiJia.slotFBItem = saveData.fabao2;
        fabaoPlayer.playerzbKuZi.slotFBItem = saveData.fabao3;
        fabaoPlayer.playerzbXie.slotFBItem = saveData.fabao4;

        fabaoPlayer.playerzbJian.slotImage.sprite = saveData.fabaosprit1;
        fabaoPlayer.playerzbKuiJia.slotImage.sprite = saveData.fabaosprit2;
        fabaoPlayer.playerzbKuZi.slotImage.sprite = saveData.fabaosprit3;
        fabaoPlayer.playerzbXie.slotImage.sprite = saveData.fabaosprit4;

        //加载技能栏
        skillPlayer.playershanghai.slotSkillItem = saveData.skill1;
        skillPlayer.playerhuixue.slotSkillItem = saveData.skill2;
        skillPlayer.playerSystem.slotSkillItem = saveData.skill3;
        skillPlayer.playerOther.slotSkillItem = saveData.skill4;

        skillPlayer.playershanghai.slotImage.sprite = saveData.skillsprit1;
        skillPlayer.playerhuixue.slotImage.sprite = saveData.skillsprit2;
        skillPlayer.playerSystem.slotImage.sprite = saveData.skillsprit3;
        skillPlayer.playerOther.slotImage.sprite = saveData.skillsprit4;
        #endregion


        #region 静态属性读取
        //读取境界
        jingjie.currentJingjie = int.Parse(Decrypt.ConductDecrypt(saveData.currentjingjie.ToString(), keyValue));

        //读取玩家名储存
        player.Name = Decrypt.ConductDecrypt(saveData.PlayerName, keyValue);

        //转换数据传入声明的变量中去

        player.HP = double.Parse(Decrypt.ConductDecrypt(saveData.HP, keyValue));
        player.Attack = double.Parse(Decrypt.ConductDecrypt(saveData.Attack, keyValue));
        player.Defan = double.Parse(Decrypt.ConductDecrypt(saveData.Defan, keyValue));
        player.CRIT = float.Parse(Decrypt.ConductDecrypt(saveData.CRIT, keyValue));
        player.XiuWei = int.Parse(Decrypt.ConductDecrypt(saveData.XiuWei, keyValue));
        player.System = double.Parse(Decrypt.ConductDecrypt(saveData.System, keyValue));
        player.CRATT = double.Parse(Decrypt.ConductDecrypt(saveData.CRATT, keyValue));
        player.AttSpeed = float.Parse(Decrypt.ConductDecrypt(saveData.AttSpeed, keyValue));
        player.lingShi = int.Parse(Decrypt.ConductDecrypt(saveData.lingShi, keyValue));
        player.systemEnger = int.Parse(Decrypt.ConductDecrypt(saveData.systemEnger, keyValue));
        #endregion

        #region 动态属性读取
        //动态数据
        player.MaxHP = double.Parse(Decrypt.ConductDecrypt(saveData.MaxHP, keyValue));
        // Reads tempAttack back from the MaxAttack entry, matching how SavingData stored it; the
        // temp fields below follow the same pairing.
        player.tempAttack = double.Parse(Decrypt.ConductDecrypt(saveData.MaxAttack, keyValue));
        player.tempDefan = double.Parse(Decrypt.ConductDecrypt(saveData.MaxDefan, keyValue));
        player.tempCRIT = float.Parse(Decrypt.ConductDecrypt(saveData.MaxCRIT, keyValue));
        player.MaxXiuWei = int.Parse(Decrypt.ConductDecrypt(saveData.MaxXiuWei, keyValue));
        player.tempSystem = double.Parse(Decrypt.ConductDecrypt(saveData.MaxSystem, keyValue));
        player.tempCRATT = double.Parse(Decrypt.ConductDecrypt(saveData.MaxCRATT, keyValue));
        player.tempAttSpeed = float.Parse(Decrypt.ConductDecrypt(saveData.MaxAttSpeed, keyValue));
        #endregion

        #region 读取修为爆率加速
        player.zbBaoDi = int.Parse(Decrypt.ConductDecrypt(saveData.zbBaoDi, keyValue));
        player.fbBaoDi = int.Parse(Decrypt.ConductDecrypt(saveData.fbBaoDi, keyValue));
        player.skillBaoDi = int.Parse(Decrypt.ConductDecrypt(saveData.skillBaoDi, keyValue));
        player.XiuweiSpeed = int.Parse(Decrypt.ConductDecrypt(saveData.XiuweiSpeed, keyValue));
        player.lingshi1speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi1speed, keyValue));
        player.lingshi2speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi2speed, keyValue));
        player.lingshi3speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi3speed, keyValue));
        player.lingshi4speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi4speed, keyValue));
        player.lingshi5speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi5speed, keyValue));
        player.lingshi6speed = int.Parse(Decrypt.ConductDecrypt(saveData.lingshi6speed, keyValue));
        player.maxlingshi1 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi1, keyValue));
        player.maxlingshi2 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi2, keyValue));
        player.maxlingshi3 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi3, keyValue));
        player.maxlingshi4 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi4, keyValue));
        player.maxlingshi5 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi5, keyValue));
        player.maxlingshi6 = int.Parse(Decrypt.ConductDecrypt(saveData.maxlingshi6, keyValue));
        #endregion

        #region 敌人数据读取
        // The saved currentEnemy entry holds GameCore.currentLevel, so it is restored there.
        gamecore.currentLevel = int.Parse(Decrypt.ConductDecrypt(saveData.currentEnemy, keyValue));
        #endregion

        #region 销售额以及背包存储
        // zbnum, fbnum and skillnum were written from doubles and the three lingshi counts from
        // ints, so the parse types here must match.
        player.zbnum = double.Parse(Decrypt.ConductDecrypt(saveData.zbnum, keyValue));
        player.fbnum = double.Parse(Decrypt.ConductDecrypt(saveData.fbnum, keyValue));
        player.skillnum = double.Parse(Decrypt.ConductDecrypt(saveData.skillnum, keyValue));
        player.zblingshi = int.Parse(Decrypt.ConductDecrypt(saveData.zblingshi, keyValue));
        player.fblingshi = int.Parse(Decrypt.ConductDecrypt(saveData.fblingshi, keyValue));
        player.skilllingshi = int.Parse(Decrypt.ConductDecrypt(saveData.skilllingshi, keyValue));
        #endregion

        #region 生命值
        //生命值
        player.baseHP = double.Parse(Decrypt.ConductDecrypt(saveData.baseHP, keyValue));
        player.tempHP = double.Parse(Decrypt.ConductDecrypt(saveData.tempHP, keyValue));
        #endregion
    }
    #endregion

    #region 清理
    /// <summary>
    /// Removes both files but leaves in-memory state as it is, so the next SaveByJson call writes
    /// both files again from the current components.
    /// </summary>
    public void DeletePlayerSaves()
    {
        SaveSystem.DeleteSaveFile(PLAYER_DATA_FILE_NAME);
        SaveSystem.DeleteSaveFile(BeiBaoItemName);
    }

    /// <summary>
    /// Layout of the player file: every stat is an encrypted Base64 string, while slot items and
    /// sprites are typed fields written by JsonUtility directly.
    /// </summary>
    [Serializable]
    private class SaveData
    {//基础属性
        public string basedef;
        public string baseattack;
        public string baseCRIT;
        public string baseSystem;

        public string baseCRATT;
        public string baseAttSpeed;

        //法宝暴击率
        public string tempfbcrit;

        /// <summary>
        /// SavingData always sets these three to null and LoadData never reads them.
        /// </summary>
        public string zbbag;
        public inventoryFB fbbag;
        public inventorySkill skillbag;

        //装备栏
        public ZhuangBeiItem zbjian;
        public Sprite zbjiansprit;
        public ZhuangBeiItem zbkuijia;
        public Sprite zbkuijiasprit;
        public ZhuangBeiItem zbkuzi;
        public Sprite zbkuzisprit;
        public ZhuangBeiItem zbxie;
        public Sprite zbxiesprit;
        //法宝栏
        public FaBaoItem fabao1;
        public FaBaoItem fabao2;
        public FaBaoItem fabao3;
        public FaBaoItem fabao4;

        public Sprite fabaosprit1;
        public Sprite fabaosprit2;
        public Sprite fabaosprit3;
        public Sprite fabaosprit4;

        //技能栏
        public SkillItem skill1;
        public SkillItem skill2;
        public SkillItem skill3;
        public SkillItem skill4;

        public Sprite skillsprit1;
        public Sprite skillsprit2;
        public Sprite skillsprit3;
        public Sprite skillsprit4;


        //玩家境界数据存储
        public string currentjingjie;

        //玩家名字数据存储
        public string PlayerName;

        //静态属性
        public string HP;
        public string Attack;
        public string Defan;
        public string CRIT;
        public string XiuWei;
        public string System;
        public string CRATT;
        public string AttSpeed;
        public string lingShi;
        public string systemEnger;

        //动态属性
        public string MaxHP;
        /// <summary>
        /// Holds PlayerState.tempAttack rather than a maximum, as do MaxDefan, MaxCRIT, MaxSystem,
        /// MaxCRATT and MaxAttSpeed with their temp counterparts.
        /// </summary>
        public string MaxAttack;
        public string MaxDefan;
        public string MaxCRIT;
        public string MaxXiuWei;
        public string MaxSystem;
        public string MaxCRATT;
        public string MaxAttSpeed;

        public string zbBaoDi;
        public string fbBaoDi;
        public string skillBaoDi;

        //遇到敌人需要抓取
        public string currentEnemy;

        //修为以及每秒灵石加速
        public string XiuweiSpeed;
        public string lingshi1speed;
        public string lingshi2speed;
        public string lingshi3speed;
        public string lingshi4speed;
        public string lingshi5speed;
        public string lingshi6speed;
        public string maxlingshi1;
        public string maxlingshi2;
        public string maxlingshi3;
        public string maxlingshi4;
        public string maxlingshi5;
        public string maxlingshi6;

        public string zbnum;
        public string fbnum;
        public string skillnum;

        public string zblingshi;
        public string fblingshi;
        public string skilllingshi;

        public string baseHP;
        public string tempHP;
    }
    #endregion
}
