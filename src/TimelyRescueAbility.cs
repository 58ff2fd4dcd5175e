/*
 * Runs the revival flight: EventRescue starts a 50-second rise at upward speed 200 with gravity 0
 * in the Rescue state. EventEndRescue or boost 2001006 ends it early, but only while the state is
 * still Rescue. Either way, Lose restores gravity 500 and sets RescueEnd.
 */
using UnityEngine;

public class TimelyRescueAbility : TimelyAbility
{
    public TimelyRescueAbility()
    {

    }

    private void EventRescueHandle(NotifyArgs e)
    {
        Gain(50);
    }

    private void EventEndRescueHandle(NotifyArgs e)
    {
        // TimelyRushAbility raises EventEndRescue on each rocket pickup, so this check keeps
        // RescueEnd from overwriting a state other than Rescue.
        if (m_meldaraModel.State == MeldaraStates.Rescue)
        {
            // Stopping the clock first keeps Timing from calling Lose again when the 50 seconds
            // pass.
            m_isTiming = false;
            Lose();
        }
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.Gravity = 0;
        m_meldaraModel.IsMoving = true;
        m_meldaraModel.MovingSpeed.y = 200;
        m_meldaraModel.State = MeldaraStates.Rescue;
    }

    protected override void Lose()
    {
        m_meldaraModel.Gravity = 500;
        m_meldaraModel.State = MeldaraStates.RescueEnd;
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        //操作道具
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == 2001006)
        {
            if (m_meldaraModel.State == MeldaraStates.Rescue)
            {
                m_isTiming = false;
                Lose();
            }
        }
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventRescue.ToString(), EventRescueHandle);
        AddEventHandler(NotifyEventTypes.EventEndRescue.ToString(), EventEndRescueHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
