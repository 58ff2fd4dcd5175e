/*
 * Runs the theme change. On EventChangeTheme it asks ThemeManager to switch themes, uses the
 * returned value as the duration, halts the character's motion and puts it in the ChangeTheme
 * state. When the time runs out, it clears FanViews and raises EventWarningAvailable.
 */
using UnityEngine;

public class TimelyChangeThemeAbility : TimelyAbility
{
    public TimelyChangeThemeAbility()
    {
    }

    private void EventChangeThemeHandle(NotifyArgs e)
    {
        //变主题
        float time = ThemeManager.Instance.ChangeTheme();
        Gain(time);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);

        m_meldaraModel.State = MeldaraStates.Stand;
        m_meldaraModel.MovingSpeed = Vector3.zero;
        m_meldaraModel.SpringSpeed = Vector3.zero;
        m_meldaraModel.Gravity = 500;
        m_meldaraModel.IsMoving = true;
        m_meldaraModel.State = MeldaraStates.ChangeTheme;
    }

    protected override void Lose()
    {
        m_meldaraModel.FanViews.Clear();
        RaiseEvent(NotifyEventTypes.EventWarningAvailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), EventChangeThemeHandle);
    }
}
