/*
 * When the bonus fills and the character is not struggling, stops it in the PrepareFeverTime state
 * for 1.5 seconds. It then raises EventFeverEnter, which starts TimelyEnterFeverAbility, and
 * EventWarningUnavailable.
 */
using UnityEngine;

public class TimelyPrepareFeverAbility : TimelyAbility
{
    public TimelyPrepareFeverAbility()
    {

    }

    private void EventBonusFullHandle(NotifyArgs e)
    {
        //进入fever

        if (m_meldaraModel.State != MeldaraStates.Struggle)
        {
            Gain(1.5f);
        }
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.IsMoving = false;
        m_meldaraModel.State = MeldaraStates.PrepareFeverTime;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventFeverEnter.ToString(), null);
        RaiseEvent(NotifyEventTypes.EventWarningUnavailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventBonusFull.ToString(), EventBonusFullHandle);
    }

}
