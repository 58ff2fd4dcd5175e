/*
 * Tests a whole run: starting it from the ready screen, playing it, pausing and reviving, settling
 * it and sharing the result, the tutorial and the task. The game is shared by all tests and xUnit
 * builds a new instance for each one, so the run bookkeeping sits in static fields. s_settled
 * counts ActionSettleOver raises, and tests wait for it to grow past a snapshot; s_running tells
 * Dispose whether to quit a run that is still going. StartRun leads every run-based test in, and
 * Quit and Results lead back home, so each test starts from the ready screen. Settlement tests
 * call GamePlayService's private GameOverRespone through reflection with a made-up reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A run: prepare (J5), play (J6), pause (J7), revive (J8), settle (J9), share (J10), the
/// tutorial (J3), the run's task (J21) and the debug keys (J35), then the rules they rest on.
/// </summary>
public class RunTests : IDisposable
{
    private const int ScoreTask = 9201;
    /// <summary>
    /// The number of settles seen since the handler was added; it only grows, so a test compares it
    /// with a snapshot taken before the action that should settle.
    /// </summary>
    private static int s_settled;
    /// <summary>
    /// True from the moment a run's screen shows until the settle handler clears it.
    /// </summary>
    private static bool s_running;

    private static RootPanelManager Root { get { return GameHost.Root; } }
    private static NoticeView Notice { get { return GameHost.Notice; } }

    /// <summary>A run that a test leaves going is quit, and a settled one's results lead home.</summary>
    public void Dispose()
    {
        // A run is still going, so it is quit through the pause screen, which settles it and then
        // leads home.
        if (s_running)
        {
            Quit();
        }
        else if (GameHost.Sub == null)
        {
            // With no SubView, the test ended on a settled run's result screens, and Results taps
            // through them home.
            Results();
        }
    }

    /// <summary>
    /// Starts a run from the ready screen, with the boosts given selected on it, and runs frames
    /// until the MainGame scene has made the planet, the map reply is queued and the run's screen
    /// shows.
    /// </summary>
    private static MeldaraModel StartRun(params BoostData[] boosts)
    {
        GameHost.Home();
        // The handler is added only while no settle has been counted yet. It clears s_running, so
        // Dispose does not try to quit a run that has already ended.
        if (s_settled == 0)
        {
            NotifyManager.AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), e =>
            {
                s_settled++;
                s_running = false;
            });
        }
        foreach (BoostData boost in boosts)
        {
            // Each boost is chosen by tapping its row on the ready screen; Single fails if the row
            // is missing or appears twice.
            GameHost.Tap(GameHost.Sub.ReadyView.SelectGrid.GetComponentsInChildren<SelectObject>().Single(row => row.MyData == boost));
        }
        // The current planet is kept so the wait can tell the new scene's planet from the old one.
        PlanetView old = PlanetView.Instance;
        // The queue is emptied so that a non-empty queue proves this run's map reply has arrived.
        ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
        GameHost.Tap(GameHost.Sub.MainView, "MyBeginButton");
        Assert.True(GameHost.Run(() => PlanetView.Instance != old && ObjectManager.MyPlanetModel.NetLevelIDs.Count > 0 && Shown(Root.GamingView), 200));
        // This is set only after the run shows, so a failed start leaves it false and Dispose does
        // not tap a pause button that is not there.
        s_running = true;
        return ObjectManager.MyMeldaraModel;
    }

    private static bool Shown(Component view)
    {
        return view != null && view.gameObject.activeInHierarchy;
    }

    /// <summary>Pauses and quits from the pause screen; runs frames until the result is settled.</summary>
    private static void Quit()
    {
        // This snapshot makes the wait see this run's settle, not an earlier one.
        int settled = s_settled;
        GameHost.Tap(Root.GamingView, "MyStopButton");
        GameHost.Tap(Notice.GamePause, "MyExitButton");
        Assert.True(GameHost.Run(() => s_settled > settled, 200), "the run was not settled");
        Results();
    }

    /// <summary>
    /// The result screens of a settled run, which lead home; they show once the pet loading
    /// pop-up of the run's end has closed.
    /// </summary>
    private static void Results()
    {
        // Home taps through the result panels, which needs the counting panel shown and the pet
        // loading pop-up closed first.
        Assert.True(GameHost.Run(() => Root.GameOverView != null && Shown(Root.GameOverView.GameOverCounttingView) && !Shown(Notice.LoadingWithPetView), 200));
        GameHost.Home();
    }

    /// <summary>Runs frames until the revive dialog shows; returns the price it shows.</summary>
    private static string Die()
    {
        Assert.True(GameHost.Run(() => Shown(Notice.RescueNoticView), 300), "no revive offered");
        // The text shows the price with an "x" in front, for example "x20" for the first revive.
        return Notice.RescueNoticView.ZuanshiLable.text;
    }

    /// <summary>The player's body touches the item, as the engine's trigger call does.</summary>
    private static void Hit<T>() where T : ItemView
    {
        // The first active item of that type in the level; inactive copies are skipped.
        T item = LevelViewFactory.Instance.GetComponentsInChildren<T>().First(v => v.gameObject.activeSelf);
        MeldaraView meldara = ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>();
        // The item's own collider goes with the message, so the body's handler sees the same
        // argument the engine would pass.
        meldara.BodyCollision.SendMessage("OnTriggerEnter", item.Trigger.GetComponent<Collider>());
    }

    private static void Click()
    {
        // A press at (200, 300) is recorded as mouse button 0 going down, and one frame lets the
        // game read it.
        EngineHost.MousePosition = new Vector3(200, 300, 0);
        EngineHost.MouseButtonsDownThisFrame.Add(0);
        GameHost.Frames(1);
    }

    [Fact]
    public void PrepareStartsTheRunWithTheChosenBoost()
    {
        GameHost.Home();
        // Boost 2001004 is chosen on the ready screen; both its local and server counts are read
        // first.
        BoostData boost = ObjectManager.MyPkgModel.GetBoostByID(2001004);
        int owned = boost.OwnCount;
        int serverOwned = GameHost.Server.Player.Boosts[2001004];

        StartRun(boost);

        // Starting with the boost costs one on the server and one locally.
        Assert.Equal(serverOwned - 1, GameHost.Server.Player.Boosts[2001004]);
        Assert.Equal(owned - 1, boost.OwnCount);
        // The map reply queues ten level IDs, 10005 to 10014.
        Assert.Equal(Enumerable.Range(10005, 10).Select(i => i.ToString()), ObjectManager.MyPlanetModel.NetLevelIDs);
        Assert.True(ObjectManager.MyMeldaraModel.IsHaveAdditionState(MeldaraAdditionState.AntiMagnet));
        // Back home, the ready screen holds no choice of the last run.
        Quit();
        // After the quit, no selection from the last run remains in either store.
        Assert.Empty(SceneManager.m_selectedItem);
        Assert.Equal(new[] { 0, 0 }, SceneManager.SelectedItem.Take(2));
    }

    [Fact]
    public void PlayJumpsTiltsAndCollects()
    {
        MeldaraModel meldara = StartRun();
        // Earlier frames' exceptions are dropped so the final check covers only this play.
        EngineHost.Exceptions.Clear();
        // On the ground: nothing collides here, so the landing is set.
        meldara.State = MeldaraStates.Stand;
        Click();
        // From Stand, one click jumps and raises PosLevel from 0 to 1.
        Assert.Equal(MeldaraStates.Jump, meldara.State);
        Assert.Equal(1, meldara.PosLevel);
        EngineHost.Acceleration = new Vector3(0.3f, -0.5f, 0);
        GameHost.Frames(1);
        // The tilt lasts one frame and is then reset, so later frames do not keep steering.
        EngineHost.Acceleration = Vector3.zero;
        // A tilt of 0.3 on x is expected to give a horizontal speed of 0.75 × Sensitivity × 200,
        // compared to three decimals.
        Assert.Equal(0.75f * PlayerSetting.Sensitivity * 200, meldara.MovingSpeed.x, 3);

        Hit<CoinView>();
        Hit<ScoreView>();
        Hit<LetterView>();
        // Forty frames let the pick-ups take effect: 5 coins, 10 score, the letter B and an
        // experience of PosLevel × 2.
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
        // Any friend except the player's own entry in the list.
        FriendData friend = ObjectManager.MyFrdModel.FrdList.First(f => f.FriendID != PlayerSetting.GameID);
        int best = friend.BestLevel;
        // The friend's best is set to 12 so their line appears in this run; finally restores it
        // because the friend list is shared.
        friend.BestLevel = 12;
        try
        {
            StartRun();
            GameHost.Frames(5);
            Func<int> broken = GameHost.Count(NotifyEventTypes.EventBrkLine.ToString());
            // Level 12 is in the second group (levels 8-16), which starts at 384 + 96.
            BreakableLineView line = LevelViewFactory.Instance.GetComponentsInChildren<BreakableLineView>().Single(v => v.gameObject.activeSelf);
            // Worked number: (12 − 8 − 2) × 48 + 384 + 96 = 96 + 480 = 576.
            Assert.Equal((12 - 8 - 2) * 48 + 384 + 96, line.transform.position.y);
            ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>().BodyCollision.SendMessage("OnTriggerEnter", line.Trigger.GetComponent<Collider>());
            // Touching the line raises EventBrkLine once, and the friend's ID joins the list of
            // friends beaten.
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
        NoticeView notice = Notice;
        // Every second focus change is a focus loss, which pauses.
        for (int i = 0; i < 3 && Time.timeScale != 0; i++)
        {
            // At i = 0 this sends false, a focus loss, so time should stop at once; the loop
            // allows up to three calls and stops as soon as timeScale is 0.
            EngineHost.SendApplicationFocus(i % 2 == 1);
        }
        Assert.Equal(0, Time.timeScale);
        Assert.True(notice.GamePause.gameObject.activeSelf);
        // With timeScale 0, ten frames must leave the body exactly where it is.
        Vector3 position = ObjectManager.MyMeldaraObj.transform.position;
        GameHost.Frames(10);
        Assert.Equal(position, ObjectManager.MyMeldaraObj.transform.position);

        GameHost.Tap(notice.GamePause, "MyGoOnButton");
        Assert.Equal(1, Time.timeScale);
        Assert.False(notice.GamePause.gameObject.activeSelf);
        GameHost.Frames(2);
        // After resuming, two frames are enough to move the body.
        Assert.NotEqual(position, ObjectManager.MyMeldaraObj.transform.position);

        // A score of 30 makes the settled best max(old best, 30) on the server.
        meldara.Score = 30;
        int best = GameHost.Server.Player.BestScore;
        Quit();
        Assert.Equal(Math.Max(best, 30), GameHost.Server.Player.BestScore);
        Assert.Equal(1, Time.timeScale);
        // Quitting leaves the body in Dying with time running again.
        Assert.Equal(MeldaraStates.Dying, meldara.State);
    }

    [Fact]
    public void DeathOffersTheReviveForDiamondsOrBySms()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice;
        PackageModel pkg = ObjectManager.MyPkgModel;
        int diamonds = pkg.Diamond;
        // The chained assignment gives the server three revives and keeps the same number for the
        // checks.
        int left = GameHost.Server.Player.RescueLeftTimes = 3;
        // The first death offers a revive for 20 diamonds.
        Assert.Equal("x20", Die());
        Assert.Equal(MeldaraStates.Dying, meldara.State);

        GameHost.Tap(notice.RescueNoticView, "OnRescueButtonClick");
        GameHost.Frames(2);
        Assert.Equal(diamonds - 20, pkg.Diamond);
        Assert.Equal(1, meldara.RescuseTimes);
        Assert.Equal(MeldaraStates.Rescue, meldara.State);
        Assert.Equal(1, Time.timeScale);
        // A paid revive also uses up one of the server's remaining revives.
        Assert.Equal(left - 1, GameHost.Server.Player.RescueLeftTimes);

        // The second revive costs 50; short of diamonds it is paid by SMS, which answers unpaid:
        // the dialog gives way to the failure's toast.
        pkg.DelDiamond(pkg.Diamond - 10);
        // Raising EventSeeDeath directly brings on the next death without waiting for a fall.
        NotifyManager.RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
        Assert.Equal("x50", Die());
        GameHost.Tap(notice.RescueNoticView, "OnRescueButtonClick");
        // Unpaid, the revive count stays at 1 and the body stays Dying.
        Assert.Equal(1, meldara.RescuseTimes);
        Assert.Equal(MeldaraStates.Dying, meldara.State);
        Assert.True(Shown(notice.toastView) && !Shown(notice.RescueNoticView));
        // The game stays paused until the pause screen resumes it.
        GameHost.Tap(Root.GamingView, "MyStopButton");
        GameHost.Tap(notice.GamePause, "MyGoOnButton");
        // The unpaid API is kept, a PaidSms is put in its place, and finally puts it back.
        AndroidZhuoZhiBuyApi unpaid = AndroidZhuoZhiBuyApi.Instance;
        AndroidZhuoZhiBuyApi.Instance = new PaidSms();
        try
        {
            NotifyManager.RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
            Assert.Equal("x50", Die());
            GameHost.Tap(notice.RescueNoticView, "OnRescueButtonClick");
        }
        finally
        {
            AndroidZhuoZhiBuyApi.Instance = unpaid;
            // Worked number: from D diamonds, the first revive leaves D − 20, the cut leaves 10,
            // and adding D − 30 brings the total back to D − 20.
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
            // Answers the payment at once through SendToGame, with the reply this test expects the
            // game to take as paid.
            AndroidNet_ShareApi.Instance.SendToGame("ZhuoZhiPay", "2000@ok");
        }
    }

    [Fact]
    public void DeclinedReviveSettlesTheRun()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice;
        PackageModel pkg = ObjectManager.MyPkgModel;
        // A coin and a score item picked up before dying give the settlement 5 coins and 10 score.
        Hit<CoinView>();
        Hit<ScoreView>();
        Die();
        int coins = pkg.Coin;
        // Level and experience are folded into one number, 100000 per level, so a level-up still
        // counts as a rise; for example, level 3 with 500 gives 300500.
        int exp = pkg.Exp + pkg.Level * 100000;
        int serverCoins = GameHost.Server.Player.Coins;
        int maxLevel = GameHost.Server.Player.MaxLevel;
        int settled = s_settled;

        // Declining the revive settles the run without any revive.
        GameHost.Tap(notice.RescueNoticView, "OnCanelButtonClick");
        Assert.True(GameHost.Run(() => s_settled > settled, 200));

        Assert.Equal(coins + 5, pkg.Coin);
        Assert.Equal(serverCoins + 5, GameHost.Server.Player.Coins);
        Assert.True(pkg.Exp + pkg.Level * 100000 > exp);
        Assert.True(pkg.Score >= 10);
        Assert.True(GameHost.Server.Player.BestScore >= 10);
        // The server's max level becomes the higher of its old value and the level reached.
        Assert.Equal(Math.Max(maxLevel, meldara.PosLevel), GameHost.Server.Player.MaxLevel);
        Assert.Equal(0, meldara.RescuseTimes);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TutorialPlaysTheGuideLevelsAndEndsWithNewGuideEnd()
    {
        // A new player's first press on the welcome screen opens the tutorial's page.
        GameHost.Home();
        GameHost.Server.Player.GuideDone = false;
        GameHost.LogInAgainAndGoOn();
        PropagandaView page = GameHost.Sub.PropagandaView;
        Assert.True(GameHost.Run(() => Shown(page)));
        // The page shows the tutorial's title sprite, and the game is in guide mode.
        Assert.Equal("icon_xsyd", page.m_titleSprite.spriteName);
        Assert.True(PlayerSetting.IsGuide);
        Func<int> over = GameHost.Count(NotifyEventTypes.GuideOver.ToString());
        PlanetView old = PlanetView.Instance;

        GameHost.Tap(page, "MyReturnButton");
        Assert.True(GameHost.Run(() => PlanetView.Instance != old && Shown(Root.GuideManager), 100));
        // The guide queues eight levels, "00103" to "00110".
        Assert.Equal(Enumerable.Range(103, 8).Select(i => i.ToString("00000")), ObjectManager.MyPlanetModel.NetLevelIDs);
        // Touching the guide item ends the tutorial and raises GuideOver once.
        Hit<GuideView>();
        Assert.True(GameHost.Run(() => over() == 1 && Shown(Root.GuideOverView), 100));

        GameHost.Tap(Root.GuideOverView, "MyReturnButton");
        Assert.True(GameHost.Run(() => GameHost.Server.Player.GuideDone && Shown(GameHost.Sub.DaylyFeverView), 50));
        Assert.False(PlayerSetting.IsGuide);
    }

    [Fact]
    public void ResultIsSharedAndTheShareClosesOnTheAnswer()
    {
        StartRun();
        GameHost.Tap(Root.GamingView, "MyStopButton");
        GameHost.Tap(Notice.GamePause, "MyExitButton");
        // The same wait as Results, done here because the test needs the counting panel's share
        // button before going home.
        Assert.True(GameHost.Run(() => Root.GameOverView != null && Shown(Root.GameOverView.GameOverCounttingView) && !Shown(Notice.LoadingWithPetView), 200));
        List<UITipsPopArgs> tips = new List<UITipsPopArgs>();
        NotifyManager.AddEventHandler(NotifyEventTypes.UITipsPopEvent.ToString(), e => tips.Add((UITipsPopArgs)e));

        GameHost.Tap(Root.GameOverView.GameOverCounttingView, "OnShareButton");
        ShareView share = Notice.ShareView;
        Assert.True(GameHost.Run(() => Shown(share)));
        // The share text carries the score that CommonTools.StaticScore holds.
        Assert.Equal("我跳了" + CommonTools.StaticScore + "分", share.DetailLable.text);
        GameHost.Tap(share, "QQKongJianButton");
        // Choosing the QQ zone target swaps the selection group for the share group.
        Assert.True(share.ShareGroup.activeSelf && !share.SelectGroup.activeSelf);
        GameHost.Tap(share, "ShareButton");
        // The tip must come within 5 frames; the share view has closed by then.
        Assert.True(GameHost.Run(() => tips.Count > 0, 5));
        Assert.Equal("分享成功", tips.Single().Text);
        Assert.False(Shown(share));
    }

    [Fact]
    public void DebugKeysChangeTheRun()
    {
        MeldaraModel run = StartRun();
        int score = run.Score;
        int coin = run.Coin;
        // All four debug keys go down in the same frame.
        foreach (KeyCode key in new[] { KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.B, KeyCode.O })
        {
            EngineHost.KeysDownThisFrame.Add(key);
        }
        GameHost.Frames(1);
        // Together the keys add 10000 to score and coin, make the body a Ninja with 2 lives, and
        // give the letters B and O.
        Assert.Equal(score + 10000, run.Score);
        Assert.Equal(coin + 10000, run.Coin);
        Assert.Equal(MeldaraTypes.Ninja, run.Type);
        Assert.Equal(2, run.Life);
        Assert.Equal(new[] { "B", "O" }, run.BonusWord);
        // The type is reset because the model stays in use until Dispose quits the run.
        run.Type = MeldaraTypes.Normal;
    }

    [Fact]
    public void J21_TheRunsTaskIsCompletedOnce()
    {
        // The login hands the server's open task to TaskModel; the run's start chooses it.
        GameHost.Server.Player.Tasks[ScoreTask] = 0;
        GameHost.LogInAgainAndGoOn();
        MeldaraModel run = StartRun();
        TaskData task = ObjectManager.MyTaskModel.TaskChoice;
        Assert.Equal(ScoreTask, task.ID);
        int coin = run.Coin;

        // The debug key's score passes the task's 300, twice: the task is finished once.
        for (int i = 0; i < 2; i++)
        {
            // Each press is given ten frames; both presses pass the task's 300 score.
            EngineHost.KeysDownThisFrame.Add(KeyCode.Alpha2);
            GameHost.Frames(10);
        }

        Assert.True(task.TaskSucess);
        // The server records the task as finished once.
        Assert.Equal(1, GameHost.Server.Player.Tasks[ScoreTask]);
        // Worked number: two presses add 20000 coins, plus the task's reward only once.
        Assert.Equal(coin + 20000 + task.RewardCoins, run.Coin);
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
        // From Stand a press jumps at an upward speed of 400, and the release readies the second
        // press.
        Raise(NotifyEventTypes.OperatePressDown);
        Assert.Equal(MeldaraStates.Jump, meldara.State);
        Assert.Equal(400, meldara.MovingSpeed.y);
        Raise(NotifyEventTypes.OperatePressUp);
        Assert.Equal(MeldaraStates.DJumpReady, meldara.State);
        // A falling speed of −100 plus EventDropBegin puts the body in its fall, so the second
        // press is judged in the air.
        meldara.MovingSpeed.y = -100;
        Raise(NotifyEventTypes.EventDropBegin);
        Raise(NotifyEventTypes.OperatePressDown);
        Assert.Equal(second, meldara.State);
        // The expected results by type: Ninja jumps again at 400, Paratrooper glides at −50 with
        // gravity 150, and Normal keeps −100 with gravity 500.
        Assert.Equal(second == MeldaraStates.DJump ? 400 : second == MeldaraStates.Glide ? -50 : -100, meldara.MovingSpeed.y);
        Assert.Equal(second == MeldaraStates.Glide ? 150 : 500, meldara.Gravity);
        Raise(NotifyEventTypes.OperatePressUp);
        // On release, DJump becomes TJumpReady, Glide becomes GlideEnd, Normal stays DJumpReady,
        // and gravity returns to 500 in every case.
        Assert.Equal(second == MeldaraStates.DJump ? MeldaraStates.TJumpReady : second == MeldaraStates.Glide ? MeldaraStates.GlideEnd : second, meldara.State);
        Assert.Equal(500, meldara.Gravity);
        // The type is reset for the runs that follow.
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
        // The effect's object is read from the MeldaraView's public field with the given name, for
        // example "Shield".
        GameObject shown = (GameObject)typeof(MeldaraView).GetField(effect).GetValue(ObjectManager.MyMeldaraObj.GetComponent<MeldaraView>());
        // SuperJump is added first to show that removing one state leaves the others in place.
        meldara.AddAdditonState(MeldaraAdditionState.SuperJump);
        meldara.AddAdditonState(state);
        // AdditionChange holds the last change: the state on add, and its cancel on remove.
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
        // A static count, read before the fever so the increase can be checked.
        int fevers = AchiModel.EnterfeverTimes;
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
        // B, O, N, U and S make five letters; the word is cleared and the fever is prepared.
        meldara.AddBonusWord("S");
        Assert.Empty(meldara.BonusWord);
        Assert.Equal(MeldaraStates.PrepareFeverTime, meldara.State);
        SkillData skill = ObjectManager.MyPkgModel.SkillList.Find(s => s.SkillID == 6001004);
        int pet = meldara.PetModel == null ? 0 : meldara.PetModel.FeverAdd;
        // Worked number: a skill at level 2 with 1.5 per level and no pet gives 15 + 3 + 0 = 18.
        Assert.Equal(15 + (int)(skill.CurrentLevel * skill.AddPercentPerLevel) + pet, meldara.MyFeverTime);

        Assert.True(GameHost.Run(() => feverIn() == 1, 150));
        GameHost.Frames(1);
        Assert.Equal(MeldaraStates.InFeverTime, meldara.State);
        // Entering the fever moves the body up one level group.
        Assert.Equal(group + 1, meldara.LevelGroup);
        // The fever's entry is counted for the results and the fever achievement.
        Assert.Equal(fevers + 1, AchiModel.EnterfeverTimes);
        // The frame cap grows with the fever time: 30 frames per unit plus 5 units of slack, so a
        // time of 18 gives 690 frames.
        Assert.True(GameHost.Run(() => feverOut() == 1, 30 * (meldara.MyFeverTime + 5)));
        Assert.True(GameHost.Run(() => meldara.State == MeldaraStates.Stand, 90));
        Assert.Equal(0, meldara.FeverGroup);
        // After the fever, the fever group is back to 0 and gravity is 500.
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
        // A level in each map group, 1 to 23, and one past the cap: each is built from the queue's
        // next level, which the shipped data hold, and refills the queue from its group (the
        // server's groups past the third give the third's levels).
        foreach (int index in Enumerable.Range(0, 23).Select(group => 4 + 5 * group).Append(200))
        {
            // The head of the queue is read before the build, which should take it.
            string next = planet.NetLevelIDs.Peek();
            Assert.Equal(int.Parse(next), planet.GetLevelModelByIndex(index, LevelTypes.NormalLevel).MyLevelID);
            // Building a level takes one ID, and the refill must bring the queue back to ten
            // within 20 frames.
            Assert.True(GameHost.Run(() => planet.NetLevelIDs.Count == 10, 20));
            Assert.Equal((10000 + 5 * Math.Min(index / 5 + 1, 3)).ToString(), planet.NetLevelIDs.Peek());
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
        // Worked number: level 10 with an avatar bonus of 0.2 gives 1 + 0.05 + 0.2 = 1.25, so the
        // score of 40 settles as 50.
        float scoreAdd = 1 + pkg.Level * 0.5f * 0.01f + pkg.AvatarList.First(a => a.IsUsing).ScoreAdd;
        SettleOverEventArgs settle = null;
        NotifyManager.StandardDelegate keep = e => settle = e as SettleOverEventArgs;
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), keep);
        // The multipliers are given ×100. With 0 and 0 the expected settlement is exp 6 (PosLevel
        // 3 × 2) and coin 7; with 150 and 100 it is 12 and 14.
        Hashtable reply = new Hashtable { { "exp", expTimes100 }, { "coin", coinTimes100 }, { "taskPrize", 0 } };
        // GameOverRespone is private, so it is called through reflection with SUCESS, just as the
        // server's answer would arrive.
        typeof(GamePlayService).GetMethod("GameOverRespone", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(ServiceManager.Instance._GamePlayService, new object[] { string.Empty, reply, RET_TYPE.SUCESS });
        // The handler is removed so later settles do not overwrite the kept arguments or keep
        // closures alive.
        NotifyManager.RemoveEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), keep);

        Assert.Equal(exp.ToString(), settle.Exp);
        Assert.Equal(coin.ToString(), settle.Coin);
        Assert.Equal(((int)(40 * scoreAdd)).ToString(), settle.Score);
        Assert.Equal(coins + coin, pkg.Coin);
        Assert.True(pkg.Score >= 40);
        // Settling leaves the body Dying; Results then leads the result screens home.
        Assert.Equal(MeldaraStates.Dying, meldara.State);    Results();
    }

    [Fact]
    public void ASettledBestAboveEveryFriendRaisesTheRankChangeToFirst()
    {
        // A friend at the top of the list, then a run above the friend.
        GameHost.Home();
        // Worked number: own score 500 and a best friend score of 800 give a top of 1301, above
        // every current entry.
        int top = ObjectManager.MyPkgModel.Score + ObjectManager.MyFrdModel.FrdList.Max(f => f.Score) + 1;
        GameHost.Server.Player.Friends[0].Score = top;
        // The friend list is fetched again, so the raised score counts and a rank exists before
        // the run.
        ObjectManager.MyPkgModel.RqtUpdateFrdList();
        Assert.True(GameHost.Run(() => ObjectManager.MyFrdModel.GetRank() > 0));
        MeldaraModel meldara = StartRun();
        // A score one above top should make the player first once settled.
        meldara.Score = top + 1;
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
        // The results lead on to the rank change, which shows the first place.
        Assert.True(GameHost.Run(() => Root.GameOverView != null && Shown(Root.GameOverView.GameOverCounttingView) && !Shown(Notice.LoadingWithPetView), 200));
        // The counting panel's return button leads on to the rank-change panel.
        GameHost.Tap(Root.GameOverView.GameOverCounttingView, "RecieveReturnButton");
        Assert.True(Shown(Root.GameOverView.GameOverRankChangeView));
        Assert.True(Root.GameOverView.GameOverRankChangeView.ToBeNumber1.activeSelf);
        // Home taps through the remaining panels so the next test starts from the ready screen.
        GameHost.Home();
    }

    [Fact]
    public void ThreeRevivesCost20Then50Then100AndTheFourthDeathEndsTheRun()
    {
        MeldaraModel meldara = StartRun();
        NoticeView notice = Notice;
        PackageModel pkg = ObjectManager.MyPkgModel;
        // 170 diamonds cover the three revives: 20 + 50 + 100.
        pkg.AddDiamond(170);
        int diamonds = pkg.Diamond;
        int settled = s_settled;
        foreach (int price in new[] { 20, 50, 100 })
        {
            // The first death comes from the run itself; the later ones are raised directly.
            if (price != 20)
            {
                Raise(NotifyEventTypes.EventSeeDeath);
            }
            Assert.Equal("x" + price, Die());
            // The notice names the price divided by ten, so a price of 50 ends in "5元…".
            Assert.EndsWith((price / 10) + "元，统一由运营商代收，(不含通信费，客服电话 0000-00000000 )", notice.RescueNoticView.NoticeLable.text);
            GameHost.Tap(notice.RescueNoticView, "OnRescueButtonClick");
            diamonds -= price;
            Assert.Equal(diamonds, pkg.Diamond);
        }
        Assert.Equal(3, meldara.RescuseTimes);
        // The fourth death offers no revive, and the run settles.
        Raise(NotifyEventTypes.EventSeeDeath);
        Assert.True(GameHost.Run(() => s_settled > settled, 300));
        Assert.False(Shown(notice.RescueNoticView));
        // Settling resets the revive count to 0 and charges no more diamonds.
        Assert.Equal(0, meldara.RescuseTimes);
        Assert.Equal(diamonds, pkg.Diamond);
    }
}
