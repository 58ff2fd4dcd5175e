/// <summary>
/// On EventGetHurt, adds the HurtAfter state for two seconds and removes it when the clock runs
/// out. A second EventGetHurt during that time restarts the two seconds, because the base Gain
/// zeroes the elapsed time.
/// </summary>
public class TimelyHurtAfterAbility : TimelyAbility
{
    public TimelyHurtAfterAbility()
    {
    }

    private void EventGetHurtHandle(NotifyArgs e)
    {
        Gain(2);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.AddAdditonState(MeldaraAdditionState.HurtAfter);
    }

    protected override void Lose()
    {
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.HurtAfter);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventGetHurt.ToString(), EventGetHurtHandle);
    }
}
