/*
 * Drives the triple jump for the Magician type. Each press-down starts a 0.2 second clock and, if
 * the state is TJumpReady, launches the character upward at speed 200 with gravity 0 in the TJump
 * state. Release, or the clock running out, ends it by setting TJumpEnd and gravity 500, but only
 * while the state is still TJump.
 */
using UnityEngine;

public class TimelyTripleJumpAbility : TimelyAbility
{
    private bool isHeatbeat = false;

    public TimelyTripleJumpAbility()
    {

    }



    private void OperatePressHandle(NotifyArgs e)
    {
        Gain(0.2f);
    }

    private void OperatePressUpHandle(NotifyArgs e)
    {
        // Lose runs here without stopping the clock, so Timing calls it again 0.2 seconds after
        // the press. The TJump check makes that second call do nothing once TJumpEnd is set.
        Lose();
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        if (m_meldaraModel.State == MeldaraStates.TJumpReady && m_meldaraModel.Type == MeldaraTypes.Magician)
        {
            TJump();
        }
    }

    protected override void Lose()
    {
        if (m_meldaraModel.State == MeldaraStates.TJump)
        {
            TJumpEnd();
        }
    }

    private void TJump()
    {

        AudioManager.Instance.Play(AudioTypes.DTJump);
        m_meldaraModel.State = MeldaraStates.TJump;
        m_meldaraModel.MovingSpeed.y = 200;
        m_meldaraModel.Gravity = 0;
    }

    private void TJumpEnd()
    {
        m_meldaraModel.State = MeldaraStates.TJumpEnd;
        m_meldaraModel.Gravity = 500;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(), OperatePressHandle);
        AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(), OperatePressUpHandle);
    }
}
