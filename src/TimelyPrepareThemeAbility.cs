/*
 * On EventPrepareTheme, holds the character at the event's position in the PrepareTheme state for
 * 2.433 seconds and plays the theme sound. It then raises EventChangeTheme, which
 * TimelyChangeThemeAbility handles, and EventWarningUnavailable. A full bonus during the wait
 * stops the clock, so no theme change follows.
 */
using UnityEngine;

public class TimelyPrepareThemeAbility : TimelyAbility
{
    private EventThemeArgs m_eventThemeArgs = null;

    public TimelyPrepareThemeAbility()
    {

    }
    private void EventPrepareThemeHandle(NotifyArgs e)
    {

        // States numbered at or above PrepareTheme ignore the request, which also blocks a second
        // request while one is waiting.
        if ((int)m_meldaraModel.State >= (int)MeldaraStates.PrepareTheme) return;
        Gain(2.433f);
        m_eventThemeArgs = e as EventThemeArgs;
        m_meldaraModel.ThemePos = m_eventThemeArgs.Pos;
        m_meldaraModel.IsMoving = false;
        m_meldaraModel.State = MeldaraStates.PrepareTheme;
        AudioManager.Instance.Play(AudioTypes.Theme);
    }

    private void EventBonusFullHandle(NotifyArgs e)
    {
        m_isTiming = false;
    }

    protected override void Lose()
    {
        //变主题
        RaiseEvent(NotifyEventTypes.EventChangeTheme.ToString(), null);

        RaiseEvent(NotifyEventTypes.EventWarningUnavailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(), EventPrepareThemeHandle);
        AddEventHandler(NotifyEventTypes.EventBonusFull.ToString(), EventBonusFullHandle);

    }
}
