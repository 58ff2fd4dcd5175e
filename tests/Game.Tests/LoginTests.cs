using System;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartLogsInAndLoadsThePlayerFromTheServer()
    {
        // If an earlier test has already started the game, this returns at once, and the
        // assertions read whatever state that test left behind.
        GameHost.Start();

        PackageModel pkg = ObjectManager.MyPkgModel;
        Assert.NotNull(pkg);
        Assert.Equal(GameHost.Server.Player.Diamonds, pkg.Diamond);
        Assert.Equal(GameHost.Server.Player.Cream, pkg.Cream);
        Assert.Equal(GameHost.Server.Player.Id.ToString(), PlayerSetting.GameID);
        Assert.True(Service.HasLoadNetData);
        Assert.NotNull(ObjectManager.MyMeldaraModel);
        Assert.NotEmpty(ObjectManager.MyFrdModel.FrdList);
        // The welcome screen's button opens the ready screen for a player who has ended the
        // tutorial and taken today's prize.
        Assert.True(GameHost.Sub.ReadyView.gameObject.activeInHierarchy);
        Assert.True(GameHost.Sub.MainView.gameObject.activeInHierarchy);
    }

    [Fact]
    public void J2_IAroundSignInGetsTheUsersDetailAndLoadsTheGame()
    {
        GameHost.Start();
        Func<int> signedIn = GameHost.Count(NotifyEventTypes.ActionLoginIAroundSucess.ToString());
        Func<int> detail = GameHost.Count(NotifyEventTypes.ActionGetIAroundUserDetailSucess.ToString());
        // Clearing Userid first means the later equality can only pass if this sign-in wrote it.
        Galobaldata.Instance.Userid = null;
        int loads = 0;
        Action<string> loader = EngineHost.LevelLoader;
        // The wrapper counts only loads of "OutsideScene" and still calls the previous loader, so
        // the scene really loads; the finally block puts the old loader back because the static is
        // shared by every later test.
        EngineHost.LevelLoader = level => { loads += level == "OutsideScene" ? 1 : 0; loader(level); };
        try
        {
            GameHost.Tap(GameHost.Welcome, "OnLoginIAround");
            // The user detail must arrive within 10 frames of the tap; the sign-in count is
            // checked only once the detail is in.
            Assert.True(GameHost.Run(() => detail() == 1, 10));
            Assert.Equal(1, signedIn());
            Assert.Equal(AndroidNet_IAroundApi.Instance.UserId.ToString(), Galobaldata.Instance.Userid);
            // The loading view gives way to the loading text, and the game is loaded 3 s later.
            Assert.False(GameHost.Welcome.LoadingView.activeSelf);
            Assert.True(GameHost.Welcome.LoadingText.activeSelf);
            Assert.True(GameHost.Run(() => loads == 1, 100));
        }
        finally
        {
            EngineHost.LevelLoader = loader;
        }
    }

    [Fact]
    public void FailedVersionCheckAndFailedLoginOfferARetryThatLogsIn()
    {
        GameHost.Home();
        TwoButtonConfirmView retry = GameHost.Notice.TwoButtonConfirmView;
        // The counter is made before the version check, so it counts only logins that the retries
        // cause.
        Func<int> loggedIn = GameHost.Count(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString());
        string version = PlayerSetting.Version;
        try
        {
            // A client version of "0.9" is set so the version check fails; finally restores it
            // even if the wait below fails.
            PlayerSetting.Version = "0.9";
            new CheckVersionCommand().CheckVersionService();
            Assert.True(GameHost.Run(() => retry.gameObject.activeInHierarchy));
        }
        finally
        {
            PlayerSetting.Version = version;
        }
        // OK on the retry runs the login again, and exactly one login follows.
        GameHost.Tap(retry, "MyOKButton");
        Assert.True(GameHost.Run(() => loggedIn() == 1));
        Assert.False(retry.gameObject.activeInHierarchy);

        GameHost.Server.Player.SessionKey = "expired";
        new LoginGameServerCommand().Excute();
        Assert.True(GameHost.Run(() => retry.gameObject.activeInHierarchy));
        Assert.Equal(1, loggedIn());
        GameHost.Tap(retry, "MyOKButton");
        Assert.True(GameHost.Run(() => loggedIn() == 2));

        // A request that the server fails stops time under its retry; declining it lets time run.
        new GameObject("request").AddComponent<WwwRequest>().Request(new WWWForm(), null, string.Empty, new System.Collections.Hashtable());
        // The failing request brings up the same retry dialog as the two login failures.
        Assert.True(GameHost.Run(() => retry.gameObject.activeInHierarchy));
        Assert.Equal(0, Time.timeScale);
        // Cancel declines the retry, so no request is repeated and the dialog closes.
        GameHost.Tap(retry, "MyCancelButton");
        Assert.Equal(1, Time.timeScale);
    }
}
