/*
 * Handles dying and paid revival. EventSeeDeath starts a three-second dying clock. When that clock
 * ends, a character already revived three times goes straight to the jump-over command; otherwise
 * a rescue prompt appears whose confirm and cancel raise ActionRescue and ActionCancelRescue, both
 * handled here. A rescue spends diamonds from expend; when diamonds are short, it starts a paid
 * purchase whose result comes back as ActionRMBPayComplete. RescuseTimes indexes both arrays,
 * counts revivals, and is zeroed when the run ends here or when EventJumpOver arrives.
 */
using System.Collections.Generic;
using Dictionary = System.Collections.Hashtable;

public class TimelyDyingAbility : TimelyAbility
{
    /// <summary>
    /// Diamond cost per revival, indexed by RescuseTimes: 20 for the first, 50 for the second and
    /// 100 for the third.
    /// </summary>
    private int[] expend = { 20, 50, 100 };

    /// <summary>
    /// Purchase IDs passed to the pay API, indexed by RescuseTimes like expend.
    /// </summary>
    private string[] RMBID = { "1305424", "1305425", "1305426" };

    /// <summary>
    /// Format for the rescue prompt text: {0} takes the diamond cost and {1} takes that cost
    /// divided by ten.
    /// </summary>
    string not = "x{0}#若钻石不足，则点击复活即以发送短信方式购买，信息费{1}元，统一由运营商代收，(不含通信费，客服电话 0000-00000000 )";

    public TimelyDyingAbility()
    {
    }

    private void EventSeeDeathHandle(NotifyArgs e)
    {
        Gain(3);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        // Magician and Princess play the female dying sound, and every other type plays the male
        // one.
        if (m_meldaraModel.Type == MeldaraTypes.Magician || m_meldaraModel.Type == MeldaraTypes.Princess)
        {
            AudioManager.Instance.Play(AudioTypes.FemaleDying);
        }
        else
        {
            AudioManager.Instance.Play(AudioTypes.MaleDying);
        }
        m_meldaraModel.State = MeldaraStates.Dying;
        m_meldaraModel.IsMoving = false;
        RaiseEvent(NotifyEventTypes.EventDying.ToString(), null);
    }

    protected override void Lose()
    {
        // After three revivals no further rescue is offered: the run ends with the current figures
        // and the count resets. Below three, the count picks the price shown by NoticeRescue.
        if (m_meldaraModel.RescuseTimes >= 3)
        {
            new JumpOverCommand().Excute(
                m_meldaraModel.Score.ToString(),
                m_meldaraModel.Coin.ToString(),
                m_meldaraModel.Exp.ToString(),
                m_meldaraModel.PosLevel.ToString(),
                AchiModel.EnterfeverTimes.ToString(),
                ObjectManager.MyFrdModel.GetFrdsBeatedList(),
                AchiModel.ClearTimes.ToString(),
                m_meldaraModel.RescuseTimes.ToString()
                );
            m_meldaraModel.RescuseTimes = 0;
        }
        else
        {
            NoticeRescue();
        }

    }

    private void CancelRescueHandel(NotifyArgs e)
    {
        // Cancelling ends the run with the same figures as a timeout with three revivals, and
        // zeroes the count.
        new JumpOverCommand().Excute(
            m_meldaraModel.Score.ToString(),
            m_meldaraModel.Coin.ToString(),
            m_meldaraModel.Exp.ToString(),
            m_meldaraModel.PosLevel.ToString(),
            AchiModel.EnterfeverTimes.ToString(),
            ObjectManager.MyFrdModel.GetFrdsBeatedList(),
            AchiModel.ClearTimes.ToString(),
            m_meldaraModel.RescuseTimes.ToString()
            );
        m_meldaraModel.RescuseTimes = 0;
    }

    private void RescueHandel(NotifyArgs e)
    {
        //购买复活 

        int haveDiamond = ObjectManager.MyPkgModel.Diamond;

        // Example: on the second revival RescuseTimes is 1, so 50 diamonds are needed; with 60 the
        // player keeps 10 and the count becomes 2.
        if (haveDiamond >= expend[m_meldaraModel.RescuseTimes])
        {
            //钻石够
            ObjectManager.MyPkgModel.DelDiamond(expend[m_meldaraModel.RescuseTimes]);
            m_meldaraModel.RescuseTimes++;
            SceneManager.UINotice(UINoticeStatus.CloseRescue, string.Empty, string.Empty);
            RaiseEvent(NotifyEventTypes.EventRescue.ToString(), null);
            // A diamond revival passes an empty string to RescueCommand, while a paid one passes
            // "1".
            new RescueCommand().Excute(string.Empty);

        }
        else
        {


            // The completion handler is attached only for this purchase and detaches itself on the
            // first completion, whether or not it succeeds.
            AddEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);
            new PauseJumpingCommand().Execute();
            AndroidZhuoZhiBuyApi.Instance.Pay(RMBID[m_meldaraModel.RescuseTimes]);

        }


    }

    private void RMBPayCompleteHandle(NotifyArgs args)
    {
        RemoveEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);

        RMBPayCompleteArgs RArgs = args as RMBPayCompleteArgs;
        // Only the result code "2000" grants the revival. Any other code shows the result's
        // message as a toast and leaves the count unchanged.
        if (RArgs.code == "2000")
        {
            m_meldaraModel.RescuseTimes++;
            SceneManager.UINotice(UINoticeStatus.CloseRescue, string.Empty, string.Empty);
            RaiseEvent(NotifyEventTypes.EventRescue.ToString(), null);
            new RescueCommand().Excute("1");
            // Stopping scaled time also freezes every clock in TimelyAbility.Timing, which runs on
            // deltaTime, until timeScale is set again; TimelyHurtAbility.Lose leaves a timeScale
            // of 0 as it is.
            UnityEngine.Time.timeScale = 0;
        }
        else
        {
            SceneManager.ShowToast(string.Empty, RArgs.msg);
        }


    }
    private void NoticeBuyDiamond()
    {
        // Confirm opens the diamond shop, and cancel ends the run and zeroes the count.
        SceneManager.UINotice(UINoticeStatus.Rescue, () =>
        {
            NoticeOpenDiamonShop();
        }, () =>
        {
            new JumpOverCommand().Excute(
                m_meldaraModel.Score.ToString(),
                m_meldaraModel.Coin.ToString(),
                m_meldaraModel.Exp.ToString(),
                m_meldaraModel.PosLevel.ToString(),
                AchiModel.EnterfeverTimes.ToString(),
                ObjectManager.MyFrdModel.GetFrdsBeatedList(),
                AchiModel.ClearTimes.ToString(),
                m_meldaraModel.RescuseTimes.ToString()
                );
            m_meldaraModel.RescuseTimes = 0;
        }, "您的钻石不足，是否前往购买", string.Empty);

    }

    private void NoticeOpenDiamonShop()
    {
        // When the shop prompt's second callback runs, the rescue prompt is shown again at the
        // current price.
        SceneManager.UINotice(UINoticeStatus.GameDiamondShop, null, () =>
        {
            NoticeRescue();
        }, string.Empty, string.Empty);
    }

    private void NoticeRescue()
    {
        // Confirm raises ActionRescue and cancel raises ActionCancelRescue, which RescueHandel and
        // CancelRescueHandel receive. Example: with RescuseTimes 0 the text gets 20 and 20 / 10 =
        // 2 by integer division.
        SceneManager.UINotice(UINoticeStatus.Rescue, () =>
        {
            RaiseEvent(NotifyEventTypes.ActionRescue.ToString(), null);
        }, () =>
        {
            RaiseEvent(NotifyEventTypes.ActionCancelRescue.ToString(), null);
        }, string.Format(not, expend[m_meldaraModel.RescuseTimes], (expend[m_meldaraModel.RescuseTimes] / 10)), string.Empty);
    }

    private void GameOverNetRecall(NotifyArgs e)
    {
        // Any jump-over, raised here or elsewhere, starts the next run with no revivals counted.
        m_meldaraModel.RescuseTimes = 0;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventSeeDeath.ToString(), EventSeeDeathHandle);
        AddEventHandler(NotifyEventTypes.ActionCancelRescue.ToString(), CancelRescueHandel);
        AddEventHandler(NotifyEventTypes.ActionRescue.ToString(), RescueHandel);
        AddEventHandler(NotifyEventTypes.EventJumpOver.ToString(), GameOverNetRecall);
    }
}
