/*
 * Checks local saving and loading across host restarts, the stat encryption, and the refusal of a
 * bag file holding the wrong type. It also checks once-a-day cloud upload and download, and the
 * lookup that finds objects by name. Restart reuses the test's data folder, so files written by
 * one host are read by the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using TapTap.Bootstrap;
using Xunit;

public class SaveTests : GameTest
{
    public SaveTests(WebStandIn web) : base(web)
    {
    }

    /// <summary>
    /// Both save files live in the test's data folder.
    /// </summary>
    string PlayerFile => Path.Combine(Dir, "PlayerData.dragon");
    string BagFile => Path.Combine(Dir, "BeiBaoInfo.dragon");

    [Fact]
    public void ARestartRestoresTheGameAndDeletingTheSavesStartsANewOne()
    {
        Do("click DataSave.ChangeState");
        Player.lingShi = 1234;
        (Get<GameCore>().currentLevel, Get<JingjieManager>().currentJingjie) = (5, 3);
        EquipZB(ZBPool(2)[0]);
        Get<InventoryManagerFB>().mybag.FaBaoItemList.Add(FBPool(4)[3]);
        // A second passes so the save gets written; the lingShi value must not appear in plain
        // text.
        Do("tick 1.1");
        Assert.DoesNotContain("1234", File.ReadAllText(PlayerFile));

        // The new host restores name, lingShi, level, the realm label of index 3, the equipped
        // item as the same pool instance with its sprite, and the treasure bag, and it skips the
        // begin panel.
        Restart();
        Assert.Equal(("测试玩家", 1234, 5), (Player.Name, Player.lingShi, Get<GameCore>().currentLevel));
        Assert.Equal("练气期4阶", Text("Realm"));
        var sword = ZBPool(2)[0];
        Assert.Same(sword, Get<ChangeEqument>().playerzbJian.slotZBItem);
        Assert.Same(sword.itemImage, Get<ChangeEqument>().playerzbJian.slotImage.sprite);
        Assert.Equal(new[] { FBPool(4)[3] }, Get<InventoryManagerFB>().mybag.FaBaoItemList);
        Assert.False(Shown("BeginPanel"));
        Do("tick 0.1");
        // The restored item's 10 attack shows in the label after a tick: 20 + 10.
        Assert.Equal("攻击力：" + (20 + 10), Text("PlayerAttack"));

        // Deleting both saves and quitting makes the next start a new game, with the begin panel
        // shown and level 1.
        Do("click DataSave.DeletePlayerSaves", "quit");
        Assert.False(File.Exists(PlayerFile) || File.Exists(BagFile));
        Start();
        Assert.True(Shown("BeginPanel"));
        Assert.Equal(1, Get<GameCore>().currentLevel);
    }

    [Fact]
    public void StatsAreEncryptedWithTheKeyAndAWrongKeyFails()
    {
        const string key = "01234567890333456453212311678901";
        // Encrypting a 4-character value gives 24 characters, and the same key gives it back; a
        // different key of the same length throws CryptographicException or a subtype.
        var secret = Encryption.ConductEncryption("12.5", key);
        Assert.Equal(24, secret.Length);
        Assert.Equal("12.5", Decrypt.ConductDecrypt(secret, key));
        Assert.ThrowsAny<CryptographicException>(() => Decrypt.ConductDecrypt(secret, "10987654321133345645321231167890"));
    }

    [Fact]
    public void ABagFileHoldingAnythingButAStringIsRefused()
    {
        // An item is saved first, so an empty bag after the restart shows the file was refused
        // rather than never written.
        Get<InventoryManager>().mybag.ZhuangBeiItemList.Add(ZBPool(1)[0]);
        Do("tick 1.1", "quit");
        // The bag file is replaced by a serialized List<string> rather than a single string.
        using (var file = File.Create(BagFile))
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(file, new List<string> { "{}" });
#pragma warning restore SYSLIB0011
        Start();
        // The refusal is logged as a SerializationException, and the bag starts empty.
        Assert.True(Logged("SerializationException"));
        Assert.Empty(Get<InventoryManager>().mybag.ZhuangBeiItemList);
    }

    [Fact]
    public void ACloudSaveIsUploadedAndDownloadedOnceADay()
    {
        // After login, 20 systemEnger pays for two single draws at 10 each.
        Do("click TaptapManager.LoginTaptapAsync", "tick 0.1");
        Player.systemEnger = 20;
        // The tick writes both local save files, which the upload needs.
        Do("click ChouJiangManager.OnClickZhuangBeiDanChou", "tick 1.1", "click TaptapSaveLoad.OnClickLoadGames");
        Assert.True(File.Exists(PlayerFile) && File.Exists(BagFile));
        // The upload adds two cloud saves, shows a save time and closes its panel; the bag is
        // recorded for comparison after the download.
        Do("click TaptapSaveLoad.OnClickSaveGames");
        var uploaded = Get<InventoryManager>().mybag.ZhuangBeiItemList.ToArray();
        Assert.Equal(2, TapGameSave.GetCurrentUserGameSaves().Result.Count);
        Assert.NotEqual("", Text("SaveTime"));
        Assert.False(Shown("UploadPanel"));

        // The second draw spends the last 10 systemEnger and changes the bag.
        Do("click ChouJiangManager.OnClickZhuangBeiDanChou", "tick 1.1");
        Assert.Equal(0, Player.systemEnger);
        // Downloading restores the uploaded bag and the 10 systemEnger, then closes its panel.
        Do("click TaptapSaveLoad.OnClickLoadGames", "tick 0.1");
        Assert.Equal(uploaded, Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.Equal(10, Player.systemEnger);
        Assert.False(Shown("DownloadPanel"));

        string written = null;
        // A missing file answers 404: the callback never runs, and the error is logged.
        Get<TaptapSaveLoad>().LoadAssetsForServer("https://saves.example/lost.dragon", "PlayerData.dragon", () => written = File.ReadAllText(PlayerFile));
        Do("tick 0.1");
        Assert.Null(written);
        Assert.True(Logged("Download Error:HTTP/1.1 404"));

        // A second upload on the same day is refused; after a restart the download is refused too,
        // and the cloud still holds two saves.
        Do("click TaptapSaveLoad.OnClickSaveGames");
        Assert.Equal("今天已经上传过云存档，无法再次上传", Message);
        Restart();
        Do("tick 0.1", "click TaptapSaveLoad.OnClickLoadGames");
        Assert.Equal("今天已经下载过云存档，无法再次下载", Message);
        Assert.Equal(2, TapGameSave.GetCurrentUserGameSaves().Result.Count);
    }

    [Fact]
    public void FindingAnObjectByNameFindsInactiveOnesOrMakesANewOne()
    {
        // ZBShow starts inactive; the lookup still finds it and reports its instance id and
        // inactive state in the host output.
        var showList = Scene.Find("ZBShow");
        Do("click FindGameobject.FindGameObject ZBShow");
        Assert.Contains($"FindGameobject.FindGameObject(ZBShow): ZBShow (id {showList.GetInstanceID()}, inactive)", Output.ToString());
        // An unknown name yields a newly created object.
        Do("click FindGameobject.FindGameObject NoSuchObject");
        Assert.Contains("FindGameobject.FindGameObject(NoSuchObject): New Game Object (id ", Output.ToString());
    }
}
