using System;
using UnityEngine.Host;

/// <summary>
/// The example host: starts the game in this folder's save/ (or UNITY_DATA_PATH) and reads one
/// command a line from standard input until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Engine.Echo = true;
        var host = new Host(Console.Out);
        host.Start();
        host.Execute("show");
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!host.Execute(line))
                return;
        host.Execute("quit");
    }
}
