using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh data folder and the app booted as the start boots it, on a 16:9 screen,
/// with the two stub servers (started once) behind the host names that the code names.
/// </summary>
public abstract class AppTest : IDisposable
{
    protected const string AlertHost = "http://127.0.0.1:15071", VideoHost = "http://127.0.0.1:15072";
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "toypack-tests-" + Guid.NewGuid().ToString("N"));
    bool ownServers;

    static AppTest()
    {
        StubServers.Start(15071, 15072, AppContext.BaseDirectory);
    }

    protected AppTest()
    {
        Engine.Hosts["alerts.example"] = AlertHost;
        Engine.Hosts["videoserver.example"] = VideoHost;
        Directory.CreateDirectory(Data);
        Application.persistentDataPath = Data;
        Screen.width = 1920;
        Screen.height = 1080;
        App.Boot();
    }

    /// <summary>A new run of the app on the same data folder.</summary>
    protected void Restart()
    {
        App.Boot();
    }

    /// <summary>Restarts the app with the alert server answering this text.</summary>
    protected void ServeAlert(string text)
    {
        string folder = Path.Combine(Data, "server");
        Directory.CreateDirectory(Path.Combine(folder, "alerts"));
        File.WriteAllText(Path.Combine(folder, "alerts", "dimensions.txt"), text);
        StubServers.Start(15071, 15072, folder);
        ownServers = true;
        Restart();
    }

    public void Dispose()
    {
        if (ownServers)
            StubServers.Start(15071, 15072, AppContext.BaseDirectory);
        Directory.Delete(Data, true);
    }

    /// <summary>Acts as the user, line by line; returns what the last action showed.</summary>
    protected static string Act(params string[] lines)
    {
        string shown = null;
        foreach (string line in lines)
        {
            shown = App.Act(line);
            Assert.True(shown.StartsWith("["), line + ": " + shown);
        }
        return shown;
    }

    protected static string OpenPack(int type, string number)
    {
        return Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType " + type, "tap MenuStates ChangeState 10",
            "tap " + number + " ChangeState 0");
    }

    protected static MenuState State
    {
        get { return MenuStates.MS.currentState; }
    }

    /// <summary>An object by its path from a root object ("PacksScreen/Content/71213"), on or off.</summary>
    protected static GameObject Go(string path)
    {
        string[] names = path.Split('/');
        Transform t = Engine.Objects().First(go => go.name == names[0] && go.transform.parent == null).transform;
        foreach (string name in names.Skip(1))
            t = t.Find(name);
        return t.gameObject;
    }

    protected static T Get<T>(string path)
    {
        return Go(path).GetComponent<T>();
    }

    protected static bool Earned(string badge)
    {
        return BadgeManager.BM.badges.Single(b => b.Name == badge).bCompleted && PlayerPrefs.GetInt(badge) == 1;
    }

    protected static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
