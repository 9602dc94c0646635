using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: reads settings.ini (the data folder, the screen size, and the host names that the code
/// names mapped to the stub servers on this machine), opens the app on Home, then takes one action a
/// line from standard input until it ends, printing what the user would see after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "settings.ini")))
        {
            string[] pair = line.Split('=', 2);
            if (line.StartsWith("#") || pair.Length < 2)
                continue;
            if (pair[0] == "data" && pair[1] != string.Empty && Environment.GetEnvironmentVariable("TOYPACK_DATA") == null)
                Application.persistentDataPath = pair[1];
            if (pair[0] == "screen")
            {
                string[] size = pair[1].Split('x');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
            }
            if (pair[0].StartsWith("host."))
                Engine.Hosts[pair[0].Substring(5)] = pair[1];
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        Engine.Log = new StreamWriter(Path.Combine(Application.persistentDataPath, "Player.log")) { AutoFlush = true };
        Console.WriteLine("data folder: " + Application.persistentDataPath + " (the scripts' log: Player.log)");

        App.Boot();
        Console.WriteLine(App.Describe());
        string action;
        while ((action = Console.ReadLine()) != null)
        {
            if (action.Trim() == string.Empty || action.StartsWith("#"))
                continue;
            Console.WriteLine("> " + action);
            Console.WriteLine(App.Act(action));
        }
    }
}
