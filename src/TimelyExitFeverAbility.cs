/// <summary>
/// On EventFeverExit, runs ThemeManager's fever exit for ExitFeverTime seconds with moving speed
/// zeroed, gravity 500 and the ExitFeverTime state. When the time runs out, it raises
/// EventFeverOut, which TimelyOutFeverAbility and TimesGravityAbility receive, and then
/// EventWarningAvailable.
/// </summary>
public class TimelyExitFeverAbility : TimelyAbility
{
    public TimelyExitFeverAbility()
    {

    }

    private void EventFeverExitHandle(NotifyArgs e)
    {
        Gain(ThemeManager.Instance.ExitFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        ThemeManager.Instance.ExitFever();
        m_meldaraModel.MovingSpeed = UnityEngine.Vector3.zero;
        m_meldaraModel.Gravity = 500;
        m_meldaraModel.State = MeldaraStates.ExitFeverTime;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventFeverOut.ToString(), null);
        RaiseEvent(NotifyEventTypes.EventWarningAvailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
    }

}
