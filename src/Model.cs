/*
 * Base of the game's models. A model notifies a change of one of its attributes under the event
 * name GetModelName() + attribute, which View.BindModel listens to.
 */
public class Model : Notifier
{
    private static int m_madeNameCount = 0;

    protected string m_modelName;

    public Model()
    {
    }

    public string GetModelName()
    {
        return m_modelName;
    }

    /// <summary>
    /// Gives the model a name of its own, for models of which many instances live at once.
    /// </summary>
    protected void MakeModelName(string prefix)
    {
        m_modelName = prefix + (m_madeNameCount++);
    }

    public void Refresh(string attribute, NotifyArgs e = null)
    {
        RaiseEvent(m_modelName + attribute, e);
    }

    /// <summary>
    /// Unregisters every handler that the model still holds.
    /// </summary>
    public void Destroy()
    {
        foreach (string eventName in new System.Collections.Generic.List<string>(m_eventMap.Keys))
        {
            NotifyManager.RemoveEventHandler(eventName, m_eventMap[eventName]);
        }
        m_eventMap.Clear();
    }
}
