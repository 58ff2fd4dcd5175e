/*
 * Global values that the Android SDKs give the game: the signed-in iAround user, and whether the
 * anti-addiction limit has left no play time.
 */
public class Galobaldata
{
    private static Galobaldata m_instance;

    public string Userid;

    /// <summary>
    /// Set when no play time is left; FangchenmiNoticeView then quits the game.
    /// </summary>
    public bool NogameTime;

    public static Galobaldata Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Galobaldata();
            }
            return m_instance;
        }
    }
}
