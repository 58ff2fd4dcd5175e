// Test helper: starts the game server stand-in on 127.0.0.1 and points the game's requests at it
// through http_proxy, then starts the game as the Player does, taps through its screens as a
// player does, and runs frames until a condition holds.
using System;
using System.Collections.Generic;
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

    public static WelComeView Welcome { get; private set; }

    /// <summary>The notices that the game has raised since it started.</summary>
    public static readonly List<UINoticePopOutArgs> Notices = new List<UINoticePopOutArgs>();

    /// <summary>The screens that RootPanelManager has made.</summary>
    public static RootPanelManager Root { get { return RootPanelManager.Instance; } }
    public static SubView Sub { get { return Root.SubView; } }
    public static NoticeView Notice { get { return Root.NoticeView; } }

    /// <summary>
    /// The game started once per test run, from the welcome screen through the login, for a
    /// player who has ended the tutorial and taken today's prize, to the first screen after the
    /// welcome screen's button; later calls find it running.
    /// </summary>
    public static void Start()
    {
        if (Welcome != null)
        {
            return;
        }
        Server.Player.GuideDone = true;
        Server.Player.LoginPrizeTaken = true;
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), e => Notices.Add(e as UINoticePopOutArgs));
        Func<int> loggedIn = Count(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString());
        Welcome = Player.LoadWelcome();
        Assert.True(Run(() => loggedIn() > 0 && Welcome.ReadyText.activeSelf, 600), "the login did not finish");
        Tap(Welcome, "GoOnButton");
        Assert.True(Run(() => SceneManager.isReady), "no first screen");
    }

    /// <summary>The game started, back on the ready screen: the home screen's start button leads there.</summary>
    public static void Home()
    {
        Start();
        // After a run the result screens show, exactly one panel of three at a time; their
        // buttons lead on, the last one home.
        while (Root.GameOverView != null && Root.GameOverView.gameObject.activeInHierarchy)
        {
            GameOverView over = Root.GameOverView;
            Component shown = Assert.Single(new Component[] { over.GameOverCounttingView, over.GameOverRankChangeView, over.GameOverLevelUpView },
                panel => panel.gameObject.activeInHierarchy);
            Tap(shown, shown is GameOverCounttingView ? "RecieveReturnButton" : "MyCloseButton");
        }
        if (!SceneManager.isReady)
        {
            Tap(Sub.MainView, "MyBeginButton");
        }
        Assert.True(Run(() => SceneManager.isReady && Sub.ReadyView.gameObject.activeInHierarchy));
    }

    /// <summary>
    /// The login again, as its retry runs it, with the server's record as the test has set it;
    /// then the welcome screen's button.
    /// </summary>
    public static void LogInAgainAndGoOn()
    {
        Start();
        Func<int> loggedIn = Count(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString());
        new LoginCommand().Login();
        Assert.True(Run(() => loggedIn() == 1));
        Tap(Welcome, "GoOnButton");
    }

    /// <summary>
    /// A player's tap on a view that the screen shows: the handler that its button sends it, or
    /// without one, a click on the view's object itself; then the frames of the screen's switch.
    /// </summary>
    public static void Tap(Component view, string handler = null)
    {
        Assert.True(view != null && view.gameObject.activeInHierarchy, "not shown: " + (view == null ? "null" : view.name) + " " + handler);
        view.gameObject.SendMessage(handler ?? "OnClick");
        Frames(3);
    }

    public static void Tap(GameObject go, string handler = null)
    {
        Tap(go == null ? null : go.transform, handler);
    }

    public static bool Run(Func<bool> condition, int maxFrames = 300)
    {
        return EngineHost.RunUntil(condition, maxFrames);
    }

    public static void Frames(int count)
    {
        EngineHost.Run(count);
    }

    /// <summary>Records each raise of an event, from now on.</summary>
    public static Func<int> Count(string eventName)
    {
        int count = 0;
        NotifyManager.AddEventHandler(eventName, e => count++);
        return () => count;
    }
}
