/*
 * Pauses the game on focus changes by toggling a flag on each OnApplicationFocus call after the
 * first. Ignoring that first call, call 2 sets the flag, call 3 pauses the game in MainGame and
 * clears the flag, and call 4 sets it again.
 */
using UnityEngine;

public class PauseFocus : MonoBehaviour 
{
    private bool m_isPause;
    private bool m_isFirstLoad = true;
    private void OnApplicationFocus()
    {
        if (m_isFirstLoad)
        {
            m_isFirstLoad = false;
            return;
        }

        if (m_isPause && Application.loadedLevelName == "MainGame")
        {
            new PauseJumpingCommand().Execute();
        }
        m_isPause = !m_isPause;
    }
}
