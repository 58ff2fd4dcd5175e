/*
 * Flashes the player avatar between its normal and red versions. HurtFlicker records the start
 * time and the avatar type. Each frame, Flicker divides the elapsed real time by FlickerInterval
 * to get a step number. On each new step it shows the red avatar for an odd step and the normal
 * avatar for an even step. After step 2×FlickerTimes the flashing stops with the normal avatar
 * showing. Start hides the three red avatars at the beginning.
 */
using UnityEngine;

public class MeldaraFlicker : View
{
    public GameObject AvatarNinja;
    public GameObject AvatarParatrooper;
    public GameObject AvatarRocketMan;
    public GameObject AvatarNinjaRed;
    public GameObject AvatarParatrooperRed;
    public GameObject AvatarRocketManRed;
    /// <summary>
    /// The length of one step in seconds. Each red flash and its return take two steps.
    /// </summary>
    public float FlickerInterval;
    /// <summary>
    /// The number of red flashes. A run covers steps 1 to 2×FlickerTimes.
    /// </summary>
    public int FlickerTimes;

    /// <summary>
    /// The step number computed this frame from the elapsed time.
    /// </summary>
    private int m_crtTimes;
    /// <summary>
    /// The last step that was applied. A change of avatar happens only when this differs from
    /// m_crtTimes.
    /// </summary>
    private int m_lastTimes;
    /// <summary>
    /// realtimeSinceStartup does not depend on Time.timeScale, so the flashing goes on even when
    /// game time is slowed or paused.
    /// </summary>
    private float m_beginTime;
    private bool m_isFlicking;
    private MeldaraTypes m_meldaraType;

    void Start()
    {
		if (AvatarNinjaRed) {
        	AvatarNinjaRed.SetActive(false);
		}

		if (AvatarParatrooperRed) {
        	AvatarParatrooperRed.SetActive(false);
		}

		if (AvatarRocketManRed) {
        	AvatarRocketManRed.SetActive(false);
		}
    }

    // Update is called once per frame
    void Update()
    {
        Flicker();
    }

    
    void HurtFlicker(MeldaraTypes meldaraType) {
        // This is reset to 0, so step 0 causes no change and the first visible switch is to red at
        // step 1. Calling this again during a run starts the run over.
        m_lastTimes = 0;
        m_beginTime = Time.realtimeSinceStartup;
        m_isFlicking = true;
        m_meldaraType = meldaraType;
    }

    void Flicker() {
        if (m_isFlicking)
        {
            // For example, with FlickerInterval 0.1, an elapsed time of 0.35 s gives step 3, which
            // is odd, so the red avatar shows.
            m_crtTimes = Mathf.FloorToInt((Time.realtimeSinceStartup - m_beginTime) / FlickerInterval);
            // If a slow frame jumps past the end, the step is clamped so the last even step still
            // runs and restores the normal avatar. For example, with FlickerTimes 3, a jump from
            // step 5 to step 8 becomes 6.
            if (m_crtTimes > FlickerTimes * 2 && m_lastTimes != FlickerTimes * 2) m_crtTimes = FlickerTimes * 2;
            if (m_crtTimes <= FlickerTimes * 2) {
                if (m_lastTimes != m_crtTimes)
                {
                    m_lastTimes = m_crtTimes;
                    if (m_lastTimes % 2 == 1) {
                        //old-->red
                        switch (m_meldaraType)
                        {
                            case MeldaraTypes.Ninja:
                                AvatarNinja.SetActive(false);
                                AvatarNinjaRed.SetActive(true);
                                break;
                            case MeldaraTypes.Paratrooper:
                                AvatarParatrooper.SetActive(false);
                                AvatarParatrooperRed.SetActive(true);
                                break;
                            case MeldaraTypes.RocketMan:
                                AvatarRocketMan.SetActive(false);
                                AvatarRocketManRed.SetActive(true);
                                break;
                        }
                    }
                    else {
                        //red-->old
                        switch (m_meldaraType)
                        {
                            case MeldaraTypes.Ninja:
                                AvatarNinja.SetActive(true);
                                AvatarNinjaRed.SetActive(false);
                                break;
                            case MeldaraTypes.Paratrooper:
                                AvatarParatrooper.SetActive(true);
                                AvatarParatrooperRed.SetActive(false);
                                break;
                            case MeldaraTypes.RocketMan:
                                AvatarRocketMan.SetActive(true);
                                AvatarRocketManRed.SetActive(false);
                                break;
                        }
                    }
                }
            }
            else {
                // This is reached only once the step is past 2×FlickerTimes and that last step has
                // already been applied.
                m_isFlicking = false;
            }
        }
    }
}
