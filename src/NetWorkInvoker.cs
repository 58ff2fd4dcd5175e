/*
 * The queue of work that the services' replies leave for the main loop: UnityInvoker takes one
 * item each frame, in the order they were added.
 */
using System.Collections.Generic;
using GameNet.GameNetData;

public class NetWorkInvoker
{
    private static NetWorkInvoker m_instance;

    public List<NetRETWorks> Works = new List<NetRETWorks>();

    public static NetWorkInvoker Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new NetWorkInvoker();
            }
            return m_instance;
        }
    }
}
