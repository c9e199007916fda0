/*
 * Runs the game from typed commands: Start resets the engine, builds the scene through
 * Scene.Build, loads it, runs one frame and snapshots the active Texts, and Execute then handles
 * one line at a time. A tick, click or type command acts on the game and is followed by
 * PrintChanges, which prints only the active Texts that are new or differ from the snapshot and
 * then retakes it; show and quit skip that step. Click finds its target by reflection in a fixed
 * order: a game helper method, then a scene object's SetActive, then a method of a live component.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: builds and loads the scene, runs its frames, and turns the
/// player's typed commands into button presses. After each command it prints the Texts that changed.
/// </summary>
public sealed class Host
{
    public const float FrameLength = 0.05f;  // 20 frames a second

    readonly TextWriter output;
    /// <summary>
    /// Maps each Text that was active at the last snapshot to its content at that time; a Text
    /// activated since has no entry and so prints as changed.
    /// </summary>
    Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public Scene Scene { get; private set; }

    public Host(TextWriter output) => this.output = output;

    /// <summary>Resets the engine, builds and loads the scene and runs its first frame.</summary>
    public void Start()
    {
        Engine.Reset();
        Scene = Scene.Build();
        Engine.Load();
        Engine.Frame(FrameLength);
        Snapshot();
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Execute(string line)
    {
        // At most three words, so the third keeps its inner spaces: "type UserName a b" types "a
        // b". An empty line gives no words, so FirstOrDefault returns null.
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return true;
            // An unparsable number, like a click target without a dot, falls through to the usage
            // line.
            case "tick" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Engine.Tick(seconds, FrameLength);
                break;
            case "click" when words.Length >= 2 && words[1].Contains('.'):
                Click(words[1], words.Length == 3 ? words[2] : "0");
                break;
            case "type" when words.Length >= 2:
                TypeText(words[1], words.Length == 3 ? words[2] : "");
                break;
            case "show":
                foreach (var text in ActiveTexts())
                    output.WriteLine(text.name + ": " + text.text);
                return true;
            case "quit":
                Engine.Quit();
                return false;
            default:
                output.WriteLine("commands: tick S | click Component.Method [N] | click Name.SetActive [false] | click Helper.Method name | type Name text | show | quit");
                return true;
        }
        PrintChanges();
        return true;
    }

    void Click(string target, string argument)
    {
        // Splits at the last dot: "A.B.C" names the type or object "A.B" and the method "C".
        var typeName = target.Substring(0, target.LastIndexOf('.'));
        var methodName = target.Substring(typeName.Length + 1);
        var instances = Engine.LiveComponents().Where(c => c.GetType().Name == typeName).ToList();
        var helper = typeof(PlayerState).Assembly.GetType(typeName)?.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, new[] { typeof(string) });
        // A live component with that type name wins; the helper is used only when none exists.
        if (instances.Count == 0 && helper != null)
        {
            // A static helper of the game that takes a name, such as FindGameobject.FindGameObject.
            Engine.Run(() => output.WriteLine(target + "(" + argument + "): " + Describe(helper.Invoke(null, new object[] { argument }))));
            return;
        }
        // Here the part before the dot is an object name; any argument except "false", including
        // the default "0", activates it.
        if (instances.Count == 0 && methodName == "SetActive")
        {
            // A button wired to GameObject.SetActive: opens (or, with "false", closes) that object.
            var gameObject = Engine.SceneObjects().FirstOrDefault(g => g.name == typeName);
            if (gameObject == null)
                output.WriteLine("no object " + typeName);
            else
                Engine.Run(() => gameObject.SetActive(argument != "false"));
            return;
        }
        // The argument picks the live instance by position: with one GameCore alive, "click
        // GameCore.X 1" is refused and reports a count of 1.
        if (!int.TryParse(argument, out var index) || index < 0 || index >= instances.Count)
        {
            output.WriteLine("no live " + typeName + " #" + argument + " (there are " + instances.Count + ")");
            return;
        }
        var method = instances[index].GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        if (method == null)
            output.WriteLine(typeName + " has no public method " + methodName + "()");
        else
            Engine.Run(() => method.Invoke(instances[index], null));
    }

    static string Describe(object result) => result is GameObject g
        ? g.name + " (id " + g.GetInstanceID() + (g.activeSelf ? ", active)" : ", inactive)")
        : result?.ToString() ?? "null";

    void TypeText(string name, string text)
    {
        // The object may be found while hidden, but typing is refused unless it is active in the
        // hierarchy.
        var field = Engine.SceneObjects().FirstOrDefault(g => g.name == name)?.GetComponent<InputField>();
        if (field == null || !field.gameObject.activeInHierarchy)
            output.WriteLine("no input field " + name + " on screen");
        else
            Engine.Run(() => field.text = text);
    }

    static IEnumerable<Text> ActiveTexts() =>
        Engine.LiveComponents().OfType<Text>().Where(t => t.gameObject.activeInHierarchy);

    void PrintChanges()
    {
        foreach (var text in ActiveTexts())
            if (!shown.TryGetValue(text, out var before) || before != text.text)
                output.WriteLine(text.name + ": " + text.text);
        Snapshot();
    }

    void Snapshot() => shown = ActiveTexts().ToDictionary(t => t, t => t.text);
}
