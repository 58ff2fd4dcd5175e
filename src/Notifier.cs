/*
 * The non-MonoBehaviour twin of ViewNotifier: registers handlers with the NotifyManager hub and
 * remembers them per event name, so that they can all be unregistered at once.
 */
using System.Collections.Generic;

public class Notifier
{
    protected Dictionary<string, NotifyManager.StandardDelegate> m_eventMap = new Dictionary<string, NotifyManager.StandardDelegate>();

    public void AddEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.AddEventHandler(eventName, d);
        NotifyManager.StandardDelegate old;
        m_eventMap.TryGetValue(eventName, out old);
        m_eventMap[eventName] = old + d;
    }

    public void RemoveEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.RemoveEventHandler(eventName, d);
        if (m_eventMap.ContainsKey(eventName))
        {
            m_eventMap[eventName] -= d;
        }
    }

    public void RaiseEvent(string eventName, NotifyArgs e = null)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }

    protected static UnityEngine.Object Instantiate(UnityEngine.Object original)
    {
        return UnityEngine.Object.Instantiate(original);
    }
}
