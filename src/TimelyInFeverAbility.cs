/*
 * On EventFeverIn, runs fever play for MyFeverTime seconds: the InFeverTime state, upward speed
 * 100 with gravity 0, spring speed and FanViews cleared, LevelGroup raised by one, and movement
 * on. When the time runs out, it raises EventFeverExit, which TimelyExitFeverAbility receives.
 */
using UnityEngine;

public class TimelyInFeverAbility : TimelyAbility
{
    public TimelyInFeverAbility()
    {

    }

    private void EventFeverInHandle(NotifyArgs e)
    {
        Gain(m_meldaraModel.MyFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.State = MeldaraStates.InFeverTime;
        // Only the y part of MovingSpeed is set; the other parts keep their values.
        m_meldaraModel.MovingSpeed.y = 100;
        m_meldaraModel.SpringSpeed = Vector3.zero;
        m_meldaraModel.FanViews.Clear();
        m_meldaraModel.Gravity = 0;
        m_meldaraModel.LevelGroup++;
        m_meldaraModel.IsMoving = true;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventFeverExit.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EventFeverInHandle);
    }
}
