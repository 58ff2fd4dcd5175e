/*
 * On EventFeverOut, holds the character in the OutFeverTime state with gravity 0 for 1.733
 * seconds. It then zeroes FeverGroup, restores gravity 500, returns to Stand and makes the
 * CameraBG object's camera clear with a solid color.
 */
using UnityEngine;

public class TimelyOutFeverAbility : TimelyAbility
{
    public TimelyOutFeverAbility()
    {

    }

    private void EventFeverOutHandle(NotifyArgs e)
    {
        Gain(1.733f);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_meldaraModel.Gravity = 0;
        
        m_meldaraModel.State = MeldaraStates.OutFeverTime;
        
    }

    protected override void Lose()
    {
        m_meldaraModel.FeverGroup = 0;
        m_meldaraModel.Gravity = 500;
        m_meldaraModel.State = MeldaraStates.Stand;
        GameObject Bg = GameObject.Find("CameraBG");
        Bg.camera.clearFlags = CameraClearFlags.SolidColor;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), EventFeverOutHandle);
    }
}
