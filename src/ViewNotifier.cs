/*
 * Registers handlers with the NotifyManager hub and mirrors them in a per-instance map keyed by
 * event name, so OnDestroy can unregister whatever the component still holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewNotifier : MonoBehaviour {

    public ViewNotifier()
    {
    }

    public void AddEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.AddEventHandler(eventName, d);
        if (!m_eventMap.ContainsKey(eventName))
        {
            m_eventMap[eventName] = d;
        }
        else
        {
            // Combining with += keeps every handler for a name, so OnDestroy removes them all at
            // once.
            m_eventMap[eventName] += d;

        }
    }
    public void RemoveEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.RemoveEventHandler(eventName, d);
        m_eventMap[eventName] -= d;
    }
    public void RaiseEvent(string eventName, NotifyArgs e) 
    {
        NotifyManager.RaiseEvent(eventName, e);
    }
    /// <summary>
    /// Overrides must call base, or hub subscriptions outlive the destroyed component.
    /// </summary>
    protected virtual void OnDestroy()
    {
        foreach (KeyValuePair<string, NotifyManager.StandardDelegate> pair in m_eventMap)
        {
            NotifyManager.RemoveEventHandler(pair.Key, pair.Value);
        }
    }

    private Dictionary<string, NotifyManager.StandardDelegate> m_eventMap = new Dictionary<string, NotifyManager.StandardDelegate>();
}
