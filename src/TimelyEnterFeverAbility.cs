/// <summary>
/// On EventFeverEnter, starts a clock lasting ThemeManager's EnterFeverTime. It tells ThemeManager
/// to enter fever, plays the fever sound, zeroes InFeverTime, sets the EnterFeverTime state and
/// logs one GetEnterFever record. When the clock ends, it raises EventFeverIn carrying MyFeverTime,
/// which TimelyInFeverAbility uses as its own duration.
/// </summary>
public class TimelyEnterFeverAbility : TimelyAbility
{
    public TimelyEnterFeverAbility()
    {
    }

    private void EventFeverEnterHandle(NotifyArgs e)
    {
        Gain(ThemeManager.Instance.EnterFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        ThemeManager.Instance.EnterFever();
        AudioManager.Instance.Play(AudioTypes.FeverEnter);
        m_meldaraModel.InFeverTime = 0;
        m_meldaraModel.State = MeldaraStates.EnterFeverTime;
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
    }
    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventFeverIn.ToString(), new UIEnergyCountClickArgs() { Time = m_meldaraModel.MyFeverTime });
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), EventFeverEnterHandle);
    }

}
