/*
 * On EventStruggle, lifts the character at upward speed 200 with gravity 0 in the Struggle state
 * for five seconds. It then raises EventSeeDeath, which starts TimelyDyingAbility's dying clock.
 * TimelyPrepareFeverAbility ignores a full bonus while in this state.
 */
using UnityEngine;

public class TimelyStruggleAbility : TimelyAbility
{

    public TimelyStruggleAbility()
    {

    }

    private void EventStruggleHandle(NotifyArgs e)
    {
        Gain(5);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.Gravity = 0;
        m_meldaraModel.IsMoving = true;
        m_meldaraModel.MovingSpeed.y = 200;
        m_meldaraModel.State = MeldaraStates.Struggle;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventStruggle.ToString(), EventStruggleHandle);
    }
}
