using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartLogsInAndLoadsThePlayerFromTheServer()
    {
        GameHost.Start();

        PackageModel pkg = ObjectManager.MyPkgModel;
        Assert.NotNull(pkg);
        Assert.Equal(GameHost.Server.Player.Diamonds, pkg.Diamond);
        Assert.Equal(GameHost.Server.Player.Cream, pkg.Cream);
        Assert.Equal(GameHost.Server.Player.Id.ToString(), PlayerSetting.GameID);
        Assert.True(Service.HasLoadNetData);
        Assert.NotNull(ObjectManager.MyMeldaraModel);
        Assert.NotEmpty(ObjectManager.MyFrdModel.FrdList);
    }

    [Fact]
    public void EntranceStartsTheGameOnceAcrossSceneLoads()
    {
        GameHost.Start();
        PackageModel pkg = ObjectManager.MyPkgModel;
        AchiModel achi = ObjectManager.MyAchiModel;

        GameHost.View<Entrance>();
        GameHost.Frames(2);

        Assert.Same(pkg, ObjectManager.MyPkgModel);
        Assert.Same(achi, ObjectManager.MyAchiModel);
    }

    [Fact]
    public void FailedVersionCheckAndFailedLoginOfferARetryThatLogsIn()
    {
        GameHost.Start();
        List<UINoticePopOutArgs> notices = new List<UINoticePopOutArgs>();
        NotifyManager.StandardDelegate listen = e => { if (e is UINoticePopOutArgs) notices.Add((UINoticePopOutArgs)e); };
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), listen);
        Func<int> loggedIn = GameHost.Count(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString());
        string version = PlayerSetting.Version;
        try
        {
            PlayerSetting.Version = "0.9";
            new CheckVersionCommand().CheckVersionService();
            Assert.True(GameHost.Run(() => notices.Exists(n => n.NoticeState == UINoticeStatus.TwoButtonConfirm)));
            PlayerSetting.Version = version;

            notices.Clear();
            GameHost.Server.Player.SessionKey = "expired";
            new LoginGameServerCommand().Excute();
            Assert.True(GameHost.Run(() => notices.Exists(n => n.NoticeState == UINoticeStatus.TwoButtonConfirm)));
            Assert.Equal(0, loggedIn());

            notices.Find(n => n.NoticeState == UINoticeStatus.TwoButtonConfirm).MyOKButton();
            Assert.True(GameHost.Run(() => loggedIn() == 1));
        }
        finally
        {
            PlayerSetting.Version = version;
            NotifyManager.RemoveEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), listen);
        }
    }

    [Fact]
    public void GoOnOpensTheTutorialForANewPlayerThenTheDailyRewardUntilItIsTaken()
    {
        GameHost.Start();
        WelComeView welcome = GameObject.Find("WelComeView").GetComponent<WelComeView>();
        UIChangeStateArgs shown = null;
        NotifyManager.AddEventHandler(NotifyEventTypes.UIChangeState.ToString(), e => shown = e as UIChangeStateArgs);
        Func<int> loggedIn = GameHost.Count(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString());

        GameHost.Server.Player.GuideDone = false;
        new LoginGameServerCommand().Excute();
        Assert.True(GameHost.Run(() => loggedIn() == 1 && welcome.ReadyText.activeSelf));
        welcome.SendMessage("GoOnButton");
        Assert.Equal(PropagandaType.FirstInGame, shown.PropagandaViewType);

        GameHost.Server.Player.GuideDone = true;
        GameHost.Server.Player.LoginPrizeTaken = false;
        new LoginGameServerCommand().Excute();
        Assert.True(GameHost.Run(() => loggedIn() == 2));
        welcome.SendMessage("GoOnButton");
        Assert.Equal(UIMainSubStatus.DaylyFever, shown.SubUIState);
    }
}
