/*
 * Makes the two objects of a run in the MainGame scene: the planet, whose PlanetView builds the
 * levels, and the player (meldara), whose MeldaraView the planet takes.
 */
using UnityEngine;

public class PlaneMeldaraFactory : MonoBehaviour
{
    public GameObject PlanePref;
    public GameObject MeldaraPref;

    private static PlaneMeldaraFactory m_instance;

    private void Awake()
    {
        m_instance = this;
    }

    public static PlaneMeldaraFactory Instance
    {
        get
        {
            return m_instance;
        }
    }

    public GameObject GetPlane()
    {
        return (GameObject)Instantiate(PlanePref);
    }

    public GameObject GetMeldara()
    {
        return (GameObject)Instantiate(MeldaraPref);
    }
}
