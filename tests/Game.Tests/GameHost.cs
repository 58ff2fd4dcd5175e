// Test helper: starts the game server stand-in on 127.0.0.1 and points the game's requests at it
// through http_proxy, then starts the game as the Player does, and runs frames until a condition
// holds.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameHost
{
    public static readonly GameServer Server;

    static GameHost()
    {
        Server = new GameServer(0);
        Server.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Server.Port);
        // The game draws levels and items at random: one seed makes every run of the tests alike.
        UnityEngine.Random.seed = 1;
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "jumpgame-tests-" + Environment.ProcessId, "Assets");
    }

    public static bool LoggedIn { get; private set; }

    /// <summary>
    /// The game started once per test run, from the welcome screen through the login; later calls
    /// find it running.
    /// </summary>
    public static void Start()
    {
        if (LoggedIn)
        {
            return;
        }
        EngineHost.LevelLoader = Player.LoadLevel;
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), e => LoggedIn = true);
        Player.CreateRoot<WelComeView>("WelComeView");
        Assert.True(Run(() => LoggedIn, 600), "the login did not finish");
        Frames(5);
    }

    public static bool Run(Func<bool> condition, int maxFrames = 300)
    {
        return EngineHost.RunUntil(condition, maxFrames);
    }

    public static void Frames(int count)
    {
        EngineHost.Run(count);
    }

    /// <summary>A view as a scene holds it: its references blank, then woken.</summary>
    public static T View<T>(string name = null) where T : Component
    {
        return Player.CreateRoot<T>(name ?? typeof(T).Name);
    }

    /// <summary>Records each raise of an event, from now on.</summary>
    public static Func<int> Count(string eventName)
    {
        int count = 0;
        NotifyManager.AddEventHandler(eventName, e => count++);
        return () => count;
    }
}
