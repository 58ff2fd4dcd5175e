/*
 * The static event hub: handlers are kept per event name, and RaiseEvent calls each handler
 * registered under that name.
 */
using System.Collections.Generic;

public static class NotifyManager
{
    public delegate void StandardDelegate(NotifyArgs e);

    /// <summary>
    /// One multicast delegate per event name; a name whose handlers were all removed keeps its key
    /// with a null value.
    /// </summary>
    private static Dictionary<string, StandardDelegate> m_handlers = new Dictionary<string, StandardDelegate>();

    public static void AddEventHandler(string eventName, StandardDelegate handler)
    {
        StandardDelegate d;
        m_handlers.TryGetValue(eventName, out d);
        // For a new name d is null, so the sum is the handler itself; adding the same handler
        // twice makes it run twice per raise.
        m_handlers[eventName] = d + handler;
    }

    public static void RemoveEventHandler(string eventName, StandardDelegate handler)
    {
        StandardDelegate d;
        if (m_handlers.TryGetValue(eventName, out d))
        {
            // Takes off the last added instance of that handler; a handler not registered leaves d
            // unchanged.
            m_handlers[eventName] = d - handler;
        }
    }

    public static void RaiseEvent(string eventName, NotifyArgs e)
    {
        StandardDelegate d;
        if (m_handlers.TryGetValue(eventName, out d) && d != null)
        {
            // Handlers run in the order they were added.
            d(e);
        }
    }
}
