using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A run: prepare (J5), play (J6), pause (J7), revive (J8), settle (J9) and the tutorial (J3),
/// then the rules they rest on.
/// </summary>
public class RunTests : IDisposable
{
    private static bool s_counting;
    private static NoticeView s_notice;
    private static PauseFocus s_focus;
    private static UINoticePopOutArgs s_rescue;
    private static int s_started;
    private static int s_ended;
    private static int s_settled;

    /// <summary>A run that a test leaves going is quit, so later tests find no player dying.</summary>
    public void Dispose()
    {
        if (s_started > s_ended)
        {
            Quit();
        }
    }

    /// <summary>A screen as a scene holds it, every reference it has set to a blank.</summary>
    private static T Screen<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T view = go.AddComponent<T>();
        Player.Wire(view);
        go.SetActive(true);
        return view;
    }

    /// <summary>A button press: NGUI sends the handler's name to the button's object.</summary>
    private static void Press(string handler, Component view)
    {
        view.gameObject.SendMessage(handler);
    }

    /// <summary>
    /// Starts a run as the home screen's start button does, with the boosts given selected, and
    /// runs frames until the MainGame scene has made the planet and the map reply is queued. A run
    /// left going by an earlier test is quit first.
    /// </summary>
    private static MeldaraModel StartRun(params BoostData[] boosts)
    {
        GameHost.Start();
        if (!s_counting)
        {
            s_counting = true;
            NotifyManager.AddEventHandler(NotifyEventTypes.GameOver.ToString(), e => s_ended = s_started);
            NotifyManager.AddEventHandler(NotifyEventTypes.GuideOver.ToString(), e => s_ended = s_started);
            NotifyManager.AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), e => s_settled++);
        }
        if (s_started > s_ended)
        {
            Quit();
        }
        Time.timeScale = 1;
        PlayerSetting.IsGuide = false;
        SceneManager.isReady = true;
        SceneManager.SelectedItem = new int[3];
        SceneManager.m_selectedItem.Clear();
        foreach (BoostData boost in boosts)
        {
            SceneManager.SelectAnItem(boost.ID);
            SelectObject select = new GameObject("SelectItem").AddComponent<SelectObject>();
            select.MyData = boost;
            SceneManager.m_selectedItem.Add(select);
        }
        PlanetView old = PlanetView.Instance;
        ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
        MainView main = Screen<MainView>();
        Press("MyBeginButton", main);
        Assert.True(GameHost.Run(() => PlanetView.Instance != old && ObjectManager.MyPlanetModel.NetLevelIDs.Count > 0, 200));
        // The home screen goes as the run's screen comes (RootPanelManager destroys SubView).
        UnityEngine.Object.Destroy(main.gameObject);
        GameHost.Frames(1);
        s_started++;
        return ObjectManager.MyMeldaraModel;
    }

    /// <summary>Pauses and quits from the pause screen; runs frames until the result is settled.</summary>
    private static void Quit()
    {
        int settled = s_settled;
        NoticeView notice = Notice();
        new PauseJumpingCommand().Execute();
        Press("MyExitButton", notice.GamePause);
        Assert.True(GameHost.Run(() => s_settled > settled, 200), "the run was not settled");
    }

    /// <summary>
    /// The notice screens, each hidden until it is shown as RootPanelManager does: the pause
    /// screen on the pause notice, the revive dialog with its buttons' actions on the rescue
    /// notice (stopping time), and closed again on the close-rescue notice.
    /// </summary>
    private static NoticeView Notice()
    {
        if (s_notice == null)
        {
            GameObject go = new GameObject("NoticeView");
            go.SetActive(false);
            s_notice = go.AddComponent<NoticeView>();
            Player.Wire(s_notice);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).gameObject.SetActive(false);
            }
            go.SetActive(true);
            NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), e =>
            {
                UINoticePopOutArgs args = e as UINoticePopOutArgs;
                if (args != null && args.NoticeState == UINoticeStatus.Rescue)
                {
                    s_rescue = args;
                    s_notice.RescueNoticView.ok = args.MyOKButton;
                    s_notice.RescueNoticView.cancel = args.MyCancelButton;
                    s_notice.RescueNoticView.SetText(args.NoticeText);
                    s_notice.RescueNoticView.gameObject.SetActive(true);
                    Time.timeScale = 0;
                }
                else if (args != null && args.NoticeState == UINoticeStatus.CloseRescue)
                {
                    s_notice.RescueNoticView.gameObject.SetActive(false);
                    Time.timeScale = 1;
                }
                else if (args != null && args.NoticeState == UINoticeStatus.GamePause)
                {
                    s_notice.GamePause.gameObject.SetActive(true);
                }
            });
        }
        s_rescue = null;
        s_notice.RescueNoticView.gameObject.SetActive(false);
        s_notice.GamePause.gameObject.SetActive(false);
        return s_notice;
    }

    /// <summary>Runs frames until the revive dialog opens; returns the price it shows.</summary>
    private static string Die()
    {
        s_rescue = null;
        Assert.True(GameHost.Run(() => s_rescue != null, 300), "no revive offered");
        return s_notice.RescueNoticView.ZuanshiLable.text;
    }

    /// <summary>The player's body touches the item, as the engine's trigger call does.</summary>
    private static void Hit<T>() where T : ItemView
    {
        T item = LevelViewFactory.Instance.GetComponentsInChildren<T>().First(v => v.gameObject.activeSelf);
        MeldaraView meldara = ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>();
        meldara.BodyCollision.SendMessage("OnTriggerEnter", item.Trigger.GetComponent<Collider>());
    }

    private static void Click()
    {
        EngineHost.MousePosition = new Vector3(200, 300, 0);
        EngineHost.MouseButtonsDownThisFrame.Add(0);
        GameHost.Frames(1);
    }

    [Fact]
    public void PrepareStartsTheRunWithTheChosenBoost()
    {
        GameHost.Start();
        BoostData boost = ObjectManager.MyPkgModel.GetBoostByID(2001004);
        int owned = boost.OwnCount;
        int serverOwned = GameHost.Server.Player.Boosts[2001004];

        StartRun(boost);

        Assert.Equal(serverOwned - 1, GameHost.Server.Player.Boosts[2001004]);
        Assert.Equal(owned - 1, boost.OwnCount);
        Assert.Equal(Enumerable.Range(10005, 10).Select(i => i.ToString()), ObjectManager.MyPlanetModel.NetLevelIDs);
        Assert.True(ObjectManager.MyMeldaraModel.IsHaveAdditionState(MeldaraAdditionState.AntiMagnet));
    }

    [Fact]
    public void PlayJumpsTiltsAndCollects()
    {
        MeldaraModel meldara = StartRun();
        EngineHost.Exceptions.Clear();
        // On the ground: nothing collides here, so the landing is set.
        meldara.State = MeldaraStates.Stand;
        Click();
        Assert.Equal(MeldaraStates.Jump, meldara.State);
        Assert.Equal(1, meldara.PosLevel);
        EngineHost.Acceleration = new Vector3(0.3f, -0.5f, 0);
        GameHost.Frames(1);
        EngineHost.Acceleration = Vector3.zero;
        Assert.Equal(0.75f * PlayerSetting.Sensitivity * 200, meldara.MovingSpeed.x, 3);

        Hit<CoinView>();
        Hit<ScoreView>();
        Hit<LetterView>();
        GameHost.Frames(40);
        Assert.Equal(5, meldara.Coin);
        Assert.Equal(10, meldara.Score);
        Assert.Equal(new[] { "B" }, meldara.BonusWord);
        Assert.Equal(meldara.PosLevel * 2, meldara.Exp);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PassingAFriendsLineCountsTheFriendBeaten()
    {
        GameHost.Start();
        FriendData friend = ObjectManager.MyFrdModel.FrdList.First(f => f.FriendID != PlayerSetting.GameID);
        int best = friend.BestLevel;
        friend.BestLevel = 12;
        try
        {
            StartRun();
            GameHost.Frames(5);
            Func<int> broken = GameHost.Count(NotifyEventTypes.EventBrkLine.ToString());
            // Level 12 is in the second group (levels 8-16), which starts at 384 + 96.
            BreakableLineView line = LevelViewFactory.Instance.GetComponentsInChildren<BreakableLineView>().Single(v => v.gameObject.activeSelf);
            Assert.Equal((12 - 8 - 2) * 48 + 384 + 96, line.transform.position.y);
            ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>().BodyCollision.SendMessage("OnTriggerEnter", line.Trigger.GetComponent<Collider>());
            Assert.Equal(1, broken());
            Assert.Contains(int.Parse(friend.FriendID), ObjectManager.MyFrdModel.GetFrdsBeatedList());
        }
        finally
        {
            friend.BestLevel = best;
        }
    }

    [Fact]
    public void PauseStopsTimeResumeRestoresItAndQuitEndsTheRun()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice();
        s_focus = s_focus ?? GameHost.View<PauseFocus>();
        // Every second focus change is a focus loss, which pauses.
        for (int i = 0; i < 3 && Time.timeScale != 0; i++)
        {
            EngineHost.SendApplicationFocus(i % 2 == 1);
        }
        Assert.Equal(0, Time.timeScale);
        Assert.True(notice.GamePause.gameObject.activeSelf);
        Vector3 position = ObjectManager.MyMeldaraObj.transform.position;
        GameHost.Frames(10);
        Assert.Equal(position, ObjectManager.MyMeldaraObj.transform.position);

        Press("MyGoOnButton", notice.GamePause);
        Assert.Equal(1, Time.timeScale);
        Assert.False(notice.GamePause.gameObject.activeSelf);
        GameHost.Frames(2);
        Assert.NotEqual(position, ObjectManager.MyMeldaraObj.transform.position);

        meldara.Score = 30;
        int best = GameHost.Server.Player.BestScore;
        Quit();
        Assert.Equal(Math.Max(best, 30), GameHost.Server.Player.BestScore);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(MeldaraStates.Dying, meldara.State);
    }

    [Fact]
    public void DeathOffersTheReviveForDiamondsOrBySms()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice();
        PackageModel pkg = ObjectManager.MyPkgModel;
        int diamonds = pkg.Diamond;
        int left = GameHost.Server.Player.RescueLeftTimes = 3;
        Assert.Equal("x20", Die());
        Assert.Equal(MeldaraStates.Dying, meldara.State);

        Press("OnRescueButtonClick", notice.RescueNoticView);
        GameHost.Frames(2);
        Assert.Equal(diamonds - 20, pkg.Diamond);
        Assert.Equal(1, meldara.RescuseTimes);
        Assert.Equal(MeldaraStates.Rescue, meldara.State);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(left - 1, GameHost.Server.Player.RescueLeftTimes);

        // The second revive costs 50; short of diamonds it is paid by SMS, which answers unpaid.
        pkg.DelDiamond(pkg.Diamond - 10);
        NotifyManager.RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
        Assert.Equal("x50", Die());
        Press("OnRescueButtonClick", notice.RescueNoticView);
        GameHost.Frames(2);
        Assert.Equal(1, meldara.RescuseTimes);
        Assert.Equal(MeldaraStates.Dying, meldara.State);
        AndroidZhuoZhiBuyApi unpaid = AndroidZhuoZhiBuyApi.Instance;
        AndroidZhuoZhiBuyApi.Instance = new PaidSms();
        try
        {
            Press("OnRescueButtonClick", notice.RescueNoticView);
            GameHost.Frames(2);
        }
        finally
        {
            AndroidZhuoZhiBuyApi.Instance = unpaid;
            pkg.AddDiamond(diamonds - 30);
        }
        Assert.Equal(2, meldara.RescuseTimes);
        Assert.Equal(MeldaraStates.Rescue, meldara.State);
        Assert.Equal(left - 2, GameHost.Server.Player.RescueLeftTimes);
    }

    private class PaidSms : AndroidZhuoZhiBuyApi
    {
        public override void Pay(string payId)
        {
            AndroidNet_ShareApi.Instance.SendToGame("ZhuoZhiPay", "2000@ok");
        }
    }

    [Fact]
    public void DeclinedReviveSettlesTheRun()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice();
        PackageModel pkg = ObjectManager.MyPkgModel;
        Hit<CoinView>();
        Hit<ScoreView>();
        Die();
        int coins = pkg.Coin;
        int exp = pkg.Exp + pkg.Level * 100000;
        int serverCoins = GameHost.Server.Player.Coins;
        int maxLevel = GameHost.Server.Player.MaxLevel;
        int settled = s_settled;

        Press("OnCanelButtonClick", notice.RescueNoticView);
        Assert.True(GameHost.Run(() => s_settled > settled, 200));

        Assert.Equal(coins + 5, pkg.Coin);
        Assert.Equal(serverCoins + 5, GameHost.Server.Player.Coins);
        Assert.True(pkg.Exp + pkg.Level * 100000 > exp);
        Assert.True(pkg.Score >= 10);
        Assert.True(GameHost.Server.Player.BestScore >= 10);
        Assert.Equal(Math.Max(maxLevel, meldara.PosLevel), GameHost.Server.Player.MaxLevel);
        Assert.Equal(0, meldara.RescuseTimes);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TutorialPlaysTheGuideLevelsAndEndsWithNewGuideEnd()
    {
        GameHost.Start();
        StartRun();
        Quit();
        PlayerSetting.IsGuide = true;
        GameHost.Server.Player.GuideDone = false;
        Func<int> guides = GameHost.Count(NotifyEventTypes.UIOpenGuiders.ToString());
        Func<int> over = GameHost.Count(NotifyEventTypes.GuideOver.ToString());
        PropagandaView page = Screen<PropagandaView>();
        page.SetData(PropagandaType.FirstInGame);
        PlanetView old = PlanetView.Instance;

        Press("MyReturnButton", page);
        Assert.True(GameHost.Run(() => PlanetView.Instance != old, 100));
        s_started++;
        Assert.Equal(1, guides());
        Assert.Equal(Enumerable.Range(103, 8).Select(i => i.ToString("00000")), ObjectManager.MyPlanetModel.NetLevelIDs);
        Hit<GuideView>();
        Assert.True(GameHost.Run(() => over() == 1, 100));

        Press("MyReturnButton", Screen<GuideOverView>());
        Assert.True(GameHost.Run(() => GameHost.Server.Player.GuideDone, 50));
        Assert.False(PlayerSetting.IsGuide);
    }

    // ---- the rules the jobs rest on ----

    [Theory]
    [InlineData(MeldaraTypes.Normal, MeldaraStates.DJumpReady)]
    [InlineData(MeldaraTypes.Ninja, MeldaraStates.DJump)]
    [InlineData(MeldaraTypes.Paratrooper, MeldaraStates.Glide)]
    public void JumpThenASecondPressDoubleJumpsOrGlidesByType(MeldaraTypes type, MeldaraStates second)
    {
        MeldaraModel meldara = StartRun();
        meldara.Type = type;
        meldara.State = MeldaraStates.Stand;
        Raise(NotifyEventTypes.OperatePressDown);
        Assert.Equal(MeldaraStates.Jump, meldara.State);
        Assert.Equal(400, meldara.MovingSpeed.y);
        Raise(NotifyEventTypes.OperatePressUp);
        Assert.Equal(MeldaraStates.DJumpReady, meldara.State);
        meldara.MovingSpeed.y = -100;
        Raise(NotifyEventTypes.EventDropBegin);
        Raise(NotifyEventTypes.OperatePressDown);
        Assert.Equal(second, meldara.State);
        Assert.Equal(second == MeldaraStates.DJump ? 400 : second == MeldaraStates.Glide ? -50 : -100, meldara.MovingSpeed.y);
        Assert.Equal(second == MeldaraStates.Glide ? 150 : 500, meldara.Gravity);
        Raise(NotifyEventTypes.OperatePressUp);
        Assert.Equal(second == MeldaraStates.DJump ? MeldaraStates.TJumpReady : second == MeldaraStates.Glide ? MeldaraStates.GlideEnd : second, meldara.State);
        Assert.Equal(500, meldara.Gravity);
        meldara.Type = MeldaraTypes.Normal;
    }

    private static void Raise(NotifyEventTypes type)
    {
        NotifyManager.RaiseEvent(type.ToString(), null);
    }

    [Theory]
    [InlineData(MeldaraAdditionState.Magnet, MeldaraAdditionState.CancelMagnet, "Magnet")]
    [InlineData(MeldaraAdditionState.AntiMagnet, MeldaraAdditionState.CancelAntiMagnet, "Antimagnet")]
    [InlineData(MeldaraAdditionState.WithShield, MeldaraAdditionState.CancelShield, "Shield")]
    public void AnAdditionStateAndItsCancelShowAndHideItsEffect(MeldaraAdditionState state, MeldaraAdditionState cancel, string effect)
    {
        MeldaraModel meldara = StartRun();
        GameObject shown = (GameObject)typeof(MeldaraView).GetField(effect).GetValue(ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>());
        meldara.AddAdditonState(MeldaraAdditionState.SuperJump);
        meldara.AddAdditonState(state);
        Assert.Equal(state, meldara.AdditionChange);
        Assert.True(meldara.IsHaveAdditionState(state) && meldara.IsHaveAdditionState(MeldaraAdditionState.SuperJump));
        Assert.True(shown.activeSelf);
        meldara.RemoveAdditionState(state);
        Assert.Equal(cancel, meldara.AdditionChange);
        Assert.False(meldara.IsHaveAdditionState(state));
        Assert.True(meldara.IsHaveAdditionState(MeldaraAdditionState.SuperJump));
        Assert.False(shown.activeSelf);
    }

    [Fact]
    public void FiveLettersStartTheFeverWhichEndsStanding()
    {
        MeldaraModel meldara = StartRun();
        Func<int> feverIn = GameHost.Count(NotifyEventTypes.EventFeverIn.ToString());
        Func<int> feverOut = GameHost.Count(NotifyEventTypes.EventFeverOut.ToString());
        Hit<LetterView>();
        Assert.Equal(new[] { "B" }, meldara.BonusWord);
        Assert.Equal(0, meldara.Coin);
        // A letter already held is worth 10 coins instead.
        Hit<LetterView>();
        Assert.Equal(new[] { "B" }, meldara.BonusWord);
        Assert.Equal(10, meldara.Coin);
        meldara.AddBonusWord("O");
        meldara.AddBonusWord("N");
        meldara.AddBonusWord("U");
        int group = meldara.LevelGroup;
        meldara.AddBonusWord("S");
        Assert.Empty(meldara.BonusWord);
        Assert.Equal(MeldaraStates.PrepareFeverTime, meldara.State);
        SkillData skill = ObjectManager.MyPkgModel.SkillList.Find(s => s.SkillID == 6001004);
        int pet = meldara.PetModel == null ? 0 : meldara.PetModel.FeverAdd;
        Assert.Equal(15 + (int)(skill.CurrentLevel * skill.AddPercentPerLevel) + pet, meldara.MyFeverTime);

        Assert.True(GameHost.Run(() => feverIn() == 1, 150));
        GameHost.Frames(1);
        Assert.Equal(MeldaraStates.InFeverTime, meldara.State);
        Assert.Equal(group + 1, meldara.LevelGroup);
        Assert.True(GameHost.Run(() => feverOut() == 1, 30 * (meldara.MyFeverTime + 5)));
        Assert.True(GameHost.Run(() => meldara.State == MeldaraStates.Stand, 90));
        Assert.Equal(0, meldara.FeverGroup);
        Assert.Equal(500, meldara.Gravity);
    }

    [Fact]
    public void TheLevelQueueIsRefilledFromTheMapGroupOfTheLevel()
    {
        StartRun();
        PlanetModel planet = ObjectManager.MyPlanetModel;
        // The first four levels are fixed and leave the queue alone.
        Assert.Equal(10003, planet.GetLevelModelByIndex(2, LevelTypes.NormalLevel).MyLevelID);
        Assert.Equal(10, planet.NetLevelIDs.Count);
        foreach (int[] level in new[] { new[] { 4, 1 }, new[] { 12, 3 }, new[] { 200, 23 } })
        {
            string next = planet.NetLevelIDs.Peek();
            Assert.Equal(int.Parse(next), planet.GetLevelModelByIndex(level[0], LevelTypes.NormalLevel).MyLevelID);
            Assert.True(GameHost.Run(() => planet.NetLevelIDs.Count == 10, 20));
            Assert.Equal((10000 + 5 * level[1]).ToString(), planet.NetLevelIDs.Peek());
        }
    }

    [Theory]
    [InlineData(0, 0, 6, 7)]
    [InlineData(150, 100, 12, 14)]
    public void SettlementDoublesExpAndCoinsOnTheServersMultipliers(int expTimes100, int coinTimes100, int exp, int coin)
    {
        MeldaraModel meldara = StartRun();
        meldara.PosLevel = 3;
        meldara.Coin = 7;
        meldara.Score = 40;
        PackageModel pkg = ObjectManager.MyPkgModel;
        int coins = pkg.Coin;
        float scoreAdd = 1 + pkg.Level * 0.5f * 0.01f + pkg.AvatarList.First(a => a.IsUsing).ScoreAdd;
        SettleOverEventArgs settle = null;
        NotifyManager.StandardDelegate keep = e => settle = e as SettleOverEventArgs;
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), keep);
        Hashtable reply = new Hashtable { { "exp", expTimes100 }, { "coin", coinTimes100 }, { "taskPrize", 0 } };
        typeof(GamePlayService).GetMethod("GameOverRespone", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(ServiceManager.Instance._GamePlayService, new object[] { string.Empty, reply, RET_TYPE.SUCESS });
        NotifyManager.RemoveEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), keep);

        Assert.Equal(exp.ToString(), settle.Exp);
        Assert.Equal(coin.ToString(), settle.Coin);
        Assert.Equal(((int)(40 * scoreAdd)).ToString(), settle.Score);
        Assert.Equal(coins + coin, pkg.Coin);
        Assert.True(pkg.Score >= 40);
        Assert.Equal(MeldaraStates.Dying, meldara.State);
    }

    [Fact]
    public void ASettledBestAboveEveryFriendRaisesTheRankChangeToFirst()
    {
        MeldaraModel meldara = StartRun();
        meldara.Score = ObjectManager.MyPkgModel.Score + ObjectManager.MyFrdModel.FrdList.Max(f => f.Score) + 1;
        RankChangeArgs change = null;
        NotifyManager.StandardDelegate keep = e => change = e as RankChangeArgs;
        NotifyManager.AddEventHandler(NotifyEventTypes.EventRankChange.ToString(), keep);
        Hashtable reply = new Hashtable { { "exp", 0 }, { "coin", 0 }, { "taskPrize", 0 } };
        typeof(GamePlayService).GetMethod("GameOverRespone", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(ServiceManager.Instance._GamePlayService, new object[] { string.Empty, reply, RET_TYPE.SUCESS });
        NotifyManager.RemoveEventHandler(NotifyEventTypes.EventRankChange.ToString(), keep);

        Assert.NotNull(change);
        Assert.Equal(1, change.CurrentRank);
        Assert.Equal(ObjectManager.MyPkgModel.Score, change.MyData.Score);
    }

    [Fact]
    public void ThreeRevivesCost20Then50Then100AndTheFourthDeathEndsTheRun()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice();
        PackageModel pkg = ObjectManager.MyPkgModel;
        pkg.AddDiamond(170);
        int diamonds = pkg.Diamond;
        int settled = s_settled;
        foreach (int price in new[] { 20, 50, 100 })
        {
            if (price != 20)
            {
                Raise(NotifyEventTypes.EventSeeDeath);
            }
            Assert.Equal("x" + price, Die());
            Assert.EndsWith((price / 10) + "元，统一由运营商代收，(不含通信费，客服电话 0000-00000000 )", notice.RescueNoticView.NoticeLable.text);
            Press("OnRescueButtonClick", notice.RescueNoticView);
            diamonds -= price;
            Assert.Equal(diamonds, pkg.Diamond);
        }
        Assert.Equal(3, meldara.RescuseTimes);
        s_rescue = null;
        Raise(NotifyEventTypes.EventSeeDeath);
        Assert.True(GameHost.Run(() => s_settled > settled, 300));
        Assert.Null(s_rescue);
        Assert.Equal(0, meldara.RescuseTimes);
        Assert.Equal(diamonds, pkg.Diamond);
    }
}
