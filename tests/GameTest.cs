/*
 * A test harness that shares one local web server process among every test class in the "game"
 * collection. Each test gets a fresh host with its own data folder, driven by command strings such
 * as "click Type.Method index" and "tick seconds". The server address and the data folder reach
 * the host through environment variables. Parallel runs are turned off, because those variables
 * and the engine's static scene and log are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts stubs/web.py on a free port, serving its own pages folder, for every test.</summary>
public sealed class WebStandIn : IDisposable
{
    readonly Process process;

    /// <summary>
    /// A fresh temporary folder that the server serves its pages from; it is deleted together with
    /// the server.
    /// </summary>
    public string Pages { get; } = Directory.CreateTempSubdirectory("pages").FullName;

    public WebStandIn()
    {
        // Binding port 0 lets the OS pick a free port; the listener is stopped right away so the
        // server can take that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Walks up from the test binaries' folder until it finds stubs/web.py.
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs", "web.py")))
            root = Path.GetDirectoryName(root);
        // The ads flag page is written before the server starts, so the first request already
        // finds it; tests can change it later with SetAds.
        SetAds("True");
        process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(root, "stubs", "web.py")}\" {port} \"{Pages}\"")
        {
            RedirectStandardOutput = true
        });
        // Blocks until the server prints its first line, so no test runs before it has started.
        process.StandardOutput.ReadLine();
        // The host reads its web address from this variable.
        Environment.SetEnvironmentVariable("UNITY_WEB_HOST", "http://127.0.0.1:" + port);
    }

    /// <summary>
    /// Overwrites the page the server returns for IsAds.html.
    /// </summary>
    public void SetAds(string flag) => File.WriteAllText(Path.Combine(Pages, "IsAds.html"), flag);

    public void Dispose()
    {
        // The process is killed before its pages folder is deleted.
        process.Kill();
        Directory.Delete(Pages, true);
    }
}

/// <summary>
/// xUnit creates one WebStandIn for the whole collection and hands it to every test class
/// constructor.
/// </summary>
[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<WebStandIn>
{
}

/// <summary>
/// Each test plays in its own data folder: it starts the host as the start command does, and drives
/// it with the host's commands.
/// </summary>
[Collection("game")]
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder.
    /// </summary>
    protected readonly string Dir = Directory.CreateTempSubdirectory("game").FullName;
    protected readonly WebStandIn Web;
    protected Host Host;
    protected StringWriter Output;

    protected GameTest(WebStandIn web)
    {
        Web = web;
        // Set before Start, because the host takes its data path from it.
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Dir);
        Start();
    }

    protected void Start()
    {
        // A fresh writer on each start, so Output only holds text from the current host.
        Output = new StringWriter();
        Host = new Host(Output);
        Host.Start();
    }

    protected void Restart()
    {
        // The same Dir is reused after quitting, so files saved by the old host are read by the
        // new one.
        Do("quit");
        Start();
    }

    protected void Do(params string[] commands)
    {
        // Commands run in order, and time passes only through tick commands.
        foreach (var command in commands)
            Host.Execute(command);
    }

    protected T Get<T>() => Host.Scene.Get<T>();
    protected PlayerState Player => Get<PlayerState>();
    protected static string Text(string name) => Scene.TextOf(name);
    protected static bool Shown(string name) => Scene.Find(name).activeInHierarchy;
    /// <summary>
    /// A hidden message panel counts as no message, so stale text from an earlier message isn't
    /// read.
    /// </summary>
    protected static string Message => Shown("Message") ? Text("Message") : "";
    /// <summary>
    /// True if any engine log line contains the text, such as an exception name or a stack frame.
    /// </summary>
    protected static bool Logged(string line) => Engine.Log.Any(l => l.Contains(line));

    /// <summary>Equips an item through the bag: its slot's info button, then the equip button.</summary>
    protected void Equip<TSlot, THandler>(Func<TSlot, object> item, object wanted, string change) where TSlot : Component
    {
        // The tick lets the bag build its slot objects first.
        Do("tick 0.1");
        // Only slots that carry the handler of this item kind count, and their order gives the
        // index that the click command takes.
        var slots = Engine.LiveComponents().OfType<TSlot>().Where(s => s.GetComponent<THandler>() != null).ToList();
        // Slots are matched by reference, since both sides are typed object.
        Do($"click {typeof(THandler).Name}.ShowItemInfo {slots.FindIndex(s => item(s) == wanted)}", $"click {change}.ChangeZhuangBei");
    }

    protected void EquipZB(ZhuangBeiItem wanted)
    {
        // Adding only when absent keeps the bag free of duplicates.
        if (!Get<InventoryManager>().mybag.ZhuangBeiItemList.Contains(wanted))
            Get<InventoryManager>().mybag.ZhuangBeiItemList.Add(wanted);
        // Rebuilds the bag UI so the new item gets a slot before Equip looks for it.
        InventoryManager.RefreshItem();
        Equip<Slot, ItemUImanager>(s => s.slotZBItem, wanted, "ChangeEqument");
    }

    protected void EquipFB(FaBaoItem wanted)
    {
        if (!Get<InventoryManagerFB>().mybag.FaBaoItemList.Contains(wanted))
            Get<InventoryManagerFB>().mybag.FaBaoItemList.Add(wanted);
        InventoryManagerFB.RefreshItem();
        Equip<SlotFB, ItemUImanagerFB>(s => s.slotFBItem, wanted, "ChangeEqumentFB");
    }

    protected void EquipSkill(SkillItem wanted)
    {
        if (!Get<InventoryManagerSkill>().mybag.SkillItemList.Contains(wanted))
            Get<InventoryManagerSkill>().mybag.SkillItemList.Add(wanted);
        InventoryManagerSkill.RefreshItem();
        Equip<SlotSkill, ItemUImanagerSkill>(s => s.slotSkillItem, wanted, "ChangeEqumentSkill");
    }

    /// <summary>Pool items of a tier (1 to 4).</summary>
    protected ZhuangBeiItem[] ZBPool(int tier)
    {
        var draw = Get<ChouJiangManager>();
        // Tiers 1 to 4 pick one of the four pools, and any other tier throws; ToArray returns a
        // copy of the pool's list.
        return new[] { draw.zbBagRay1, draw.zbBagRay2, draw.zbBagRay3, draw.zbBagRay4 }[tier - 1].ZhuangBeiItemList.ToArray();
    }

    protected FaBaoItem[] FBPool(int tier)
    {
        var draw = Get<ChouJiangManager>();
        return new[] { draw.fbBagRay1, draw.fbBagRay2, draw.fbBagRay3, draw.fbBagRay4 }[tier - 1].FaBaoItemList.ToArray();
    }

    protected SkillItem[] SkillPool(int tier)
    {
        var draw = Get<ChouJiangManager>();
        return new[] { draw.skillRay1, draw.skillRay2, draw.skillRay3, draw.skillRay4 }[tier - 1].SkillItemList.ToArray();
    }

    public void Dispose()
    {
        // The engine quits before the data folder is deleted.
        Engine.Quit();
        Directory.Delete(Dir, true);
    }
}
