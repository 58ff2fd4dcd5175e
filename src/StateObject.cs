/*
 * The player's day counters from the login reply: rescues left, and lucky coins got today.
 */
public class StateObject
{
    private static StateObject m_instance;

    public int RescueLeftCount;
    public int RescueCoinCount;

    public static StateObject Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new StateObject();
            }
            return m_instance;
        }
    }
}
