// The social jobs: missions and achievements (J20, J21; the run's task is in RunTests), the daily challenge (J22), mail (J23), the
// friends' rank (J24), energy (J25), world rank and score (J26) and the nearby players (J27), each
// tapped through from the ready screen on the screens that RootPanelManager shows, or started at
// the public service call that no screen makes, against the game server stand-in; then the rules
// they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SocialTests
{
    /// <summary>
    /// Achievement ids: DoneAchi starts achieved but uncollected, TimesAchi is completed by a
    /// counter, and CompareAchi is matched against one value.
    /// </summary>
    public const int DoneAchi = 9101, TimesAchi = 9102, CompareAchi = 9103;

    private static PlayerRecord Server { get { return GameHost.Server.Player; } }
    private static PackageModel Pkg { get { return ObjectManager.MyPkgModel; } }

    private static SubView Sub { get { return GameHost.Sub; } }

    public SocialTests()
    {
        GameHost.Home();
    }

    /// <summary>
    /// The rank page beside the ready page, which asks for the friends' list when it shows again:
    /// after another screen, back home.
    /// </summary>
    private static RankView RankPage()
    {
        // Going to settings and back home makes the rank page show again, which sends its
        // friend-list request; the wait ends once items exist.
        GameHost.Tap(Sub.MainView, "MySettingButton");
        GameHost.Home();
        Assert.True(GameHost.Run(() => Sub.RankView.RankItems.Count > 0));
        return Sub.RankView;
    }

    /// <summary>
    /// The handler adds every raised argument cast with as, so arguments of another type become
    /// null entries; it is never unregistered.
    /// </summary>
    private static List<T> Record<T>(string eventName) where T : NotifyArgs
    {
        List<T> raised = new List<T>();
        NotifyManager.AddEventHandler(eventName, e => raised.Add(e as T));
        return raised;
    }

    private static AchiData Achi(int id)
    {
        // Single throws unless exactly one achievement has that id.
        return ObjectManager.MyAchiModel.AchiList.Single(a => a.AchiID == id);
    }

    [Fact]
    public void J20_MissionCollectsTheAchievementsDiamonds()
    {
        AchiData achi = Achi(DoneAchi);
        Assert.True(achi.IsAchieve && !achi.IsCollect);
        GameHost.Tap(Sub.MainView, "MyMissionButton");
        MissionView view = Sub.MissionView;
        // The item bound to this achievement; its GetObj is the collect button.
        MissionViewAchieveItem item = view.GetComponentsInChildren<MissionViewAchieveItem>().Single(i => i.MyData == achi);
        Assert.True(item.GetObj.activeSelf);
        int diamonds = Pkg.Diamond;
        Func<int> collected = GameHost.Count(NotifyEventTypes.ActionRecieveAchievementGift.ToString());

        GameHost.Tap(item.GetObj);

        Assert.True(GameHost.Run(() => collected() == 1));
        Assert.True(achi.IsCollect);
        // The server stores 2 once collected, against the 1 J21 sees on completion.
        Assert.Equal(2, Server.Achievements[DoneAchi]);
        Assert.Equal(diamonds + 5, Pkg.Diamond);
        // The collect button gives way to the collected mark.
        Assert.True(item.GotObj.activeSelf && !item.GetObj.activeSelf);
    }

    [Fact]
    public void J21_CountersCompleteTheAchievementOnItsTarget()
    {
        AchiTimesData achi = (AchiTimesData)Achi(TimesAchi);
        // Resetting the counter means three logs are needed to complete it.
        achi.IsAchieve = false;
        achi.CountCurrent = 0;
        List<AchiArgs> ok = Record<AchiArgs>(NotifyEventTypes.EventAchiOk.ToString());
        Func<int> completed = GameHost.Count(NotifyEventTypes.ActionCompleteAchievement.ToString());

        // Each log adds 1; the third reaches the target of 3, as the count after the extra five
        // shows.
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
        Assert.False(achi.IsAchieve);
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
        Assert.True(achi.IsAchieve);
        // Exactly one EventAchiOk, carrying this same object.
        Assert.Same(achi, ok.Single().Achi);

        // RootPanelManager hands the achievement to the server.
        Assert.True(GameHost.Run(() => completed() == 1));
        Assert.Equal(1, Server.Achievements[TimesAchi]);
        // Exactly one TimesAchi entry is in the achieved but uncollected state.
        Assert.Equal(1, ObjectManager.MyAchiModel.AchiList.Count(a => a.AchiID == TimesAchi && a.IsAchieve && !a.IsCollect));

        // Reached, it counts no more.
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 5);
        Assert.Equal(3, achi.CountCurrent);
        Assert.Single(ok);
    }

    [Fact]
    public void CompareAchievementTakesOneValueAgainstItsTarget()
    {
        AchiData achi = Achi(CompareAchi);
        // CompareAchi is an AchiCountData, unlike the AchiTimesData counter.
        Assert.IsType<AchiCountData>(achi);
        achi.IsAchieve = false;
        // 99999 coins is below target, and 100000 under HaveScore is the wrong record type, so
        // neither matches.
        Assert.False(achi.Match(LogRecordTypes.HaveCoin, 99999));
        Assert.False(achi.Match(LogRecordTypes.HaveScore, 100000));
        Assert.False(achi.IsAchieve);
        // 100000 under HaveCoin matches; the 200000 call after it returns false.
        Assert.True(achi.Match(LogRecordTypes.HaveCoin, 100000));
        Assert.False(achi.Match(LogRecordTypes.HaveCoin, 200000));
    }

    [Fact]
    public void J22_ChallengeTaskShowsProgressAndPaysItsPrize()
    {
        Server.ChallengeStage = 0;
        Server.ChallengeValue = 600;
        // Fresh task data leaves needValue null until the server answers.
        Pkg.ChallengeTaskData = new ChallengeTaskData();
        GameHost.Tap(Sub.MainView, "OnTaskClick");
        ChallengeTaskView view = GameHost.Notice.ChallengeTaskView;
        Assert.True(GameHost.Run(() => Pkg.ChallengeTaskData.needValue != null));
        // The stage label shows stage plus 1 of 3; a value of 600 against 500 needed enables the
        // complete button.
        Assert.Equal("1/3", view.stageLabel.text);
        Assert.Equal("600/500", view.ProgressLable.text);
        Assert.Equal(Server.ChallengeMsg, view.PromptLabel.text);
        Assert.True(view.ComButton.isEnabled);

        int diamonds = Pkg.Diamond, serverDiamonds = Server.Diamonds;
        GameHost.Tap(view, "CompleteTask");
        // Completing moves the stage from 0 to 1 and pays 5 diamonds on both sides.
        Assert.True(GameHost.Run(() => Pkg.ChallengeTaskData.stage == 1));
        Assert.Equal(diamonds + 5, Pkg.Diamond);
        Assert.Equal(serverDiamonds + 5, Server.Diamonds);
        // The prize's toast takes the place of the dialog, which shows the next stage when opened again.
        Assert.True(GameHost.Notice.toastView.gameObject.activeInHierarchy && !view.gameObject.activeInHierarchy);
        GameHost.Tap(Sub.MainView, "OnTaskClick");
        Assert.Equal("2/3", view.stageLabel.text);
        // The next stage needs 2000, so 600 falls short and the button is disabled.
        Assert.Equal("600/2000", view.ProgressLable.text);
        Assert.False(view.ComButton.isEnabled);
        GameHost.Tap(view, "CloseTaskView");
        Assert.False(view.gameObject.activeInHierarchy);
    }

    [Fact]
    public void J23_MailboxReadsTheMailsAndClaimsAnAttachment()
    {
        // Cleared so the mailbox holds exactly these two.
        Server.Mails.Clear();
        Server.Mails.Add(new Mail { Type = Mail.CoinBySystem, SendTime = "2024-02-01 10:00", SenderName = "系统", SenderId = "10000", Count = 300 });
        Server.Mails.Add(new Mail { Type = Mail.GaveEnergy, SendTime = "2024-02-01 10:01", SenderName = "小明", SenderId = "10002", Count = 1 });
        MainView main = Sub.MainView;
        GameHost.Tap(main, "MyMessageBoxButton");
        // Waits until both mails have loaded with the coin mail first.
        Assert.True(GameHost.Run(() => Pkg.MessageItemList != null && Pkg.MessageItemList.Count == 2 && Pkg.MessageItemList[0].SendTime == "2024-02-01 10:00"));
        MessageData coinMail = Pkg.MessageItemList[0];
        Assert.Equal(MessageBoxType.BeGaveCoinBySystem, coinMail.Type);
        // The content text ends with the mail's count, 300.
        Assert.Equal("邮件4: 300", coinMail.Contents);
        // The item's ID is SenderId parsed as a number.
        Assert.Equal(10002, Pkg.MessageItemList[1].ID);

        MessageView view = Sub.MessageView;
        Assert.True(GameHost.Run(() => view.gameObject.activeInHierarchy));
        MessageViewItem item = view.GetComponentsInChildren<MessageViewItem>().Single(i => i.m_myData == coinMail);
        // An attachment mail's button shows the claim text.
        Assert.Equal("领取", item.m_buttonLabel.text);
        List<EventMailCountArgs> counts = Record<EventMailCountArgs>(NotifyEventTypes.ActionUpdateMailCount.ToString());
        int coins = Pkg.Coin, serverCoins = Server.Coins;

        GameHost.Tap(item.m_clickButton);

        Assert.True(GameHost.Run(() => counts.Count == 1));
        // Claiming pays the 300 coins on both sides and deletes the mail on the server.
        Assert.Equal(coins + 300, Pkg.Coin);
        Assert.Equal(serverCoins + 300, Server.Coins);
        Assert.Single(Server.Mails);
        Assert.False(item.gameObject.activeSelf);
        Assert.DoesNotContain(coinMail, Pkg.MessageItemList);
        // The count event reports the single remaining mail, which the home badge also shows.
        Assert.Equal(1, counts[0].mailCount);
        Assert.Equal("1", main.NoticeMessageNumLabel.text);
    }

    [Theory]
    [InlineData(Mail.CoinBySystem, 0)]
    [InlineData(Mail.DiamondBySystem, 1)]
    [InlineData(Mail.CreamBySystem, 2)]
    [InlineData(Mail.EggBySystem, 3)]
    [InlineData(Mail.GaveEnergy, -1)]
    public void EachMailTypeAddsItsAttachment(int type, int adds)
    {
        // An egg's pet: one of the table's that the player lacks.
        int pet = ConfigManager.Instance.PetDB._dataTable.Select(r => r.ID).Last(id => Pkg.PetList.All(p => p.PetID != id));
        // SendTime built from the type gives each case its own key, also used in the claim below;
        // every case carries a count of 7.
        Server.Mails.Add(new Mail { Type = type, SendTime = "2024-03-0" + type, SenderName = "系统", SenderId = "10000", Count = 7, PetId = pet });
        // Index order: coins, diamonds, cream, then how many of that pet the player has.
        Func<int[]> have = () => new[] { Pkg.Coin, Pkg.Diamond, Pkg.Cream, Pkg.PetList.Count(p => p.PetID == pet) };
        int[] before = have();
        Func<int> deleted = GameHost.Count(NotifyEventTypes.ActionDeleteMail.ToString());

        Pkg.RqtMailAccessory("10000", "2024-03-0" + type, "0");

        Assert.True(GameHost.Run(() => deleted() == 1));
        int[] after = have();
        for (int i = 0; i < before.Length; i++)
        {
            // Only index adds changes, by 7 or by one pet for the egg; e.g. DiamondBySystem gives
            // diamonds +7 and the rest equal, while GaveEnergy's -1 matches no index.
            Assert.Equal(before[i] + (i != adds ? 0 : i == 3 ? 1 : 7), after[i]);
        }
    }

    [Fact]
    public void J24_FriendsRankShowsTheServersFriendsByScoreAndAProfile()
    {
        // A friend whose exp covers every level's requirement.
        int exp = Server.Friends.Single(f => f.Id == "10003").Exp = Pkg.UpgradeExpNeed.Sum();
        Pkg.RqtUpdateFrdList();
        // Waits until the refreshed list carries the new exp.
        Assert.True(GameHost.Run(() => ObjectManager.MyFrdModel.FrdList.Single(f => f.FriendID == "10003").TotleExp == exp));
        RankView view = RankPage();
        Assert.Equal(ObjectManager.MyFrdModel.FrdList.Count, view.RankItems.Count);

        List<int> scores = view.RankItems.Select(i => i.MyData.Score).ToList();
        // Scores must already be in descending order.
        Assert.Equal(scores.OrderByDescending(s => s), scores);
        foreach (var friend in Server.Friends)
        {
            RankViewRankItem item = view.RankItems.Single(i => i.MyData.FriendID == friend.Id);
            Assert.Equal(friend.Name, item.NameLable.text);
            // N0 adds culture group separators, e.g. 12,345.
            Assert.Equal(friend.Score.ToString("N0"), item.RecordLable.text);
            Assert.Equal(friend.MaxLevel, item.MyData.BestLevel);
            Assert.Equal(friend.SentLifeToMe, item.MyData.HasSendLifeToMe);
        }
        Assert.Equal("icon_1", view.RankItems[0].RankSprite.spriteName);
        Assert.Equal("000", view.RankItems[0].MyData.SortName);

        RankViewRankItem row = view.RankItems.Single(i => i.MyData.FriendID == "10003");
        GameHost.Tap(row);
        PersonalInfoView info = Sub.PersonalInfoView;
        Assert.True(GameHost.Run(() => info.gameObject.activeInHierarchy));
        Assert.Equal(row.MyData.Name, info.NameLable.text);
        Assert.Equal(Server.Friends.Single(f => f.Id == "10003").Score.ToString("N0"), info.ScoreLable.text);
        Assert.Equal((Pkg.UpgradeExpNeed.Length + 1).ToString(), info.LevelLable.text);
        GameHost.Tap(info, "MyReturnButton");
    }

    [Fact]
    public void FriendsSortHighestFirstMergeByIdAndPageByTwenty()
    {
        FriendModel model = new FriendModel();
        // Ids "0" to "3" with scores 5, 30, 30, 20.
        model.UpdateFriendsList(new[] { 5, 30, 30, 20 }.Select((s, i) => new FriendData { FriendID = i.ToString(), Score = s }).ToList());
        model.SortFriendsList();
        Assert.Equal(new[] { 30, 30, 20, 5 }, model.FrdList.Select(f => f.Score));
        // SortName is the zero-padded position after sorting.
        Assert.Equal(new[] { "000", "001", "002", "003" }, model.FrdList.Select(f => f.SortName));
        // An update with an existing id replaces that friend's score instead of adding a fifth
        // entry.
        model.UpdateFriendsList(new List<FriendData> { new FriendData { FriendID = "0", Score = 40 } });
        Assert.Equal(4, model.FrdList.Count);
        Assert.Equal(40, model.FrdList.Single(f => f.FriendID == "0").Score);

        // The rank page's list of 45: twenty a page.
        var friends = Server.Friends.ToList();
        lock (Server)
        {
            // (The server's Friend, not the game's class of that name.)
            for (int i = Server.Friends.Count + 1; i < 45; i++)
            {
                // Built from the runtime type of the first friend, so the list must hold at least
                // one.
                dynamic friend = Activator.CreateInstance(friends[0].GetType());
                friend.Id = (20000 + i).ToString();
                friend.Name = "f" + i;
                Server.Friends.Add(friend);
            }
        }
        RankView view = RankPage();
        try
        {
            Pkg.RqtUpdateFrdList();
            Assert.True(GameHost.Run(() => view.RankItems.Count == 45));
            // SetPage is private and is reached through reflection.
            MethodInfo setPage = typeof(RankView).GetMethod("SetPage", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<int[]> shown = () => Enumerable.Range(0, 45).Where(i => view.RankItems[i].gameObject.activeSelf).ToArray();
            setPage.Invoke(view, new object[] { 0 });
            Assert.Equal(Enumerable.Range(0, 20), shown());
            // The last five join the second page rather than make a third.
            setPage.Invoke(view, new object[] { 1 });
            Assert.Equal(Enumerable.Range(20, 25), shown());
        }
        finally
        {
            // Puts the copy back, dropping the added entries.
            Server.Friends = friends;
        }
    }

    [Fact]
    public void J25_EnergySentToAFriendAndTheEnergyLists()
    {
        FriendData friend = ObjectManager.MyFrdModel.FrdList.Single(f => f.FriendID == "10003");
        friend.IHaveSendLifeToHim = false;
        Func<int> refreshed = GameHost.Count(NotifyEventTypes.RankViewLifeRefresh.ToString());
        Func<int> sent = GameHost.Count(NotifyEventTypes.ActionSendLife.ToString());

        // Sends energy to 10003 with both extra arguments empty.
        Pkg.RqtSendEnergy("10003", string.Empty, string.Empty);
        Assert.True(GameHost.Run(() => sent() == 1));
        Assert.True(friend.IHaveSendLifeToHim);
        // The send starts a 7200-second cooldown.
        Assert.Equal(7200, friend.SendCountTime);
        Assert.True(Server.Friends.Single(f => f.Id == "10003").LifeSentByMe);
        Assert.Equal(1, refreshed());

        Func<int> received = GameHost.Count(NotifyEventTypes.ActionLoadRecieveLifeList.ToString());
        Func<int> sendList = GameHost.Count(NotifyEventTypes.ActionLoadIHaveSendPlayerList.ToString());
        Func<int> asked = GameHost.Count(NotifyEventTypes.ActionSendLifeByAsk.ToString());
        // Reset so that only the ask reply can set it back.
        ObjectManager.MyFrdModel.FrdList.Single(f => f.FriendID == "10002").HasSendLifeToMe = false;
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.LoadLifeReciverAction);
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.LoadIHaveSendListAction);
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.SendLifeByAsk, "10002", "2024-01-01 10:00");
        // Each of the three calls is answered exactly once.
        Assert.True(GameHost.Run(() => received() == 1 && sendList() == 1 && asked() == 1));
        Assert.True(ObjectManager.MyFrdModel.FrdList.Single(f => f.FriendID == "10002").HasSendLifeToMe);
        Assert.True(Server.Friends.Single(f => f.Id == "10002").LifeSentByMe);
    }

    [Fact]
    public void RankItemShowsEnergyStateAndTheSendCooldown()
    {
        RankViewRankItem item = RankPage().RankItems.First(i => i.MyData.FriendID != PlayerSetting.GameID);
        FriendData friend = item.MyData;
        // Temporary data: 3725 seconds is 1 h 2 min 5 s, shown as "1:02:05"; SetData(3) is index
        // 3, shown as rank "4".
        item.MyData = new FriendData { FriendID = "10009", Name = "n", SendCountTime = 3725 };
        item.SetData(3);
        Assert.True(item.NoHandleGroup.activeSelf && !item.SendLifeGroup.activeSelf && !item.GetLifeGroup.activeSelf);
        Assert.Equal("1:02:05", item.LeftTimeLabe.text);
        Assert.Equal("4", item.RankLable.text);

        item.MyData.IHaveSendLifeToHim = true;
        item.MyData.SendCountTime = 7200;
        item.SetData(3);
        Assert.True(item.SendLifeGroup.activeSelf && !item.NoHandleGroup.activeSelf);
        item.SendTimeCountEvent();
        // The 7200-second cooldown formats as "2:00:00".
        Assert.Equal("2:00:00", item.LeftTimeLabe.text);

        item.MyData.HasSendLifeToMe = true;
        item.SetData(3);
        // Energy received from the friend shows the get group and its send button.
        Assert.True(item.GetLifeGroup.activeSelf && !item.SendLifeGroup.activeSelf);
        Assert.True(item.SendButton.activeSelf);

        item.MyData.FriendID = PlayerSetting.GameID;
        // The player's own id hides every group and the send button.
        item.SetData(3);
        Assert.False(item.GetLifeGroup.activeSelf || item.SendLifeGroup.activeSelf || item.NoHandleGroup.activeSelf || item.SendButton.activeSelf);
        // Puts the item's original data back.
        item.MyData = friend;
    }

    [Fact]
    public void J26_WorldRankAndScoreSubmit()
    {
        Func<int> ranked = GameHost.Count(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString());
        Func<int> submitted = GameHost.Count(NotifyEventTypes.ActionSubmitScore.ToString());
        // 1000 above the current best, so the submit must raise the server's best.
        int score = Server.BestScore + 1000;

        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerGetWorldRankPlayerListAction);
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.GateServerSubmitScoreAction, score.ToString());

        Assert.True(GameHost.Run(() => ranked() == 1 && submitted() == 1));
        Assert.Equal(score, Server.BestScore);
    }

    [Fact]
    public void UpgradePropertyRequestSetsTheServersLevel()
    {
        List<ReturnRetErrorEventArgs> updated = Record<ReturnRetErrorEventArgs>(NotifyEventTypes.ActionUpdateProperty.ToString());
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.UpgradePropertyAction, "6001001", "3");
        Assert.True(GameHost.Run(() => updated.Count > 0));
        // Exactly one ActionUpdateProperty, reporting success.
        Assert.Equal(RET_TYPE.SUCESS, Assert.Single(updated).RetType);
        Assert.Equal(3, Server.Skills[6001001]);
    }

    [Fact]
    public void BuyAvatarRequestOwnsTheAvatar()
    {
        AvatarData avatar = Pkg.AvatarList.Single(a => a.AvatarID == 4001101);
        Assert.False(avatar.IsOwn);
        // Exceptions are counted here because this class has no NoErrors.
        int errors = EngineHost.Exceptions.Count;
        List<ReturnRetErrorEventArgs> bought = Record<ReturnRetErrorEventArgs>(NotifyEventTypes.ActionBuyAvatar.ToString());
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyAvatarrAction, avatar.AvatarID.ToString());
        Assert.True(GameHost.Run(() => bought.Count > 0));
        Assert.Equal(RET_TYPE.SUCESS, Assert.Single(bought).RetType);
        Assert.True(avatar.IsOwn);
        Assert.Empty(EngineHost.Exceptions.Skip(errors));
    }

    [Fact]
    public void J27_NearbyOpensFromTheRankPage()
    {
        GameHost.Tap(Sub.RankView, "NearByButton");
        Assert.True(Sub.NearByView.gameObject.activeInHierarchy);
        // The nearby view reports the NearBy sub-status once opened.
        Assert.Equal(UIMainSubStatus.NearBy, Sub.NearByView.SubStatus);
        GameHost.Tap(Sub.NearByView, "OnCloseButtonClick");
    }
}
