/*
 * The game's state machine: each state is a scene, and going to a state loads that scene through
 * the engine. It also paces the effects that collected items show.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Each state is named after the scene that holds it.
    /// </summary>
    public enum GameState
    {
        MainGame,
        OutsideScene
    }

    /// <summary>
    /// Shortest time, in seconds of game time, between two item effects.
    /// </summary>
    private const float ItemEffectInterval = 0.1f;

    private static GameManager m_instance;

    private float m_lastItemEffectTime = -ItemEffectInterval;

    public static GameManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Loads the state's scene added to the loaded ones, as WelComeView loads OutsideScene.
    /// </summary>
    public void GotoState(GameState state)
    {
        Application.LoadLevelAdditiveAsync(state.ToString());
    }

    /// <summary>
    /// True at most once per ItemEffectInterval, so a group of items collected together shows one
    /// effect instead of a burst.
    /// </summary>
    public bool TimeToShowItemEffect()
    {
        if (Time.time - m_lastItemEffectTime < ItemEffectInterval)
        {
            return false;
        }
        m_lastItemEffectTime = Time.time;
        return true;
    }
}
