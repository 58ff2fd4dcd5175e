/*
 * Platform model: after the shared setup it copies move time, start and end points and the
 * breakable flag from the physical item config. It then derives a speed from them and sets its
 * type to Platform.
 */
using UnityEngine;

public class PlatformModel : PhyItemModel
{
    protected float m_moveTime;
    protected Vector3 m_speed;
    protected Vector3 m_startPoint;
    protected Vector3 m_endPoint;
    protected bool m_breakable;

    public PlatformModel()
    { 
    }

    public float MoveTime
    {
        get { return m_moveTime; }
        set { m_moveTime = value; }
    }

    public Vector3 Speed
    {
        get { return m_speed; }
        set { m_speed = value; }
    }

    public Vector3 StartPoint
    {
        get { return m_startPoint; }
        set { m_startPoint = value; }
    }

    public Vector3 EndPoint
    {
        get { return m_endPoint; }
        set { m_endPoint = value; }
    }

    public bool Breakable
    {
        get { return m_breakable; }
        set { m_breakable = value; }
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        PhysicalItemConfigData physicalItem = ConfigManager.Instance.GetPhysicalItemByID(m_id);
        m_moveTime = physicalItem.MoveTime;
        m_startPoint = physicalItem.StartPoint;
        m_endPoint = physicalItem.EndPoint;
        // A zero move time gives a zero speed instead of dividing by zero.
        if (m_moveTime != 0)
        {
            // Speed points from the end toward the start: start (0, 100), end (0, 0) and move time
            // 2 give (0, 50).
            Vector3 v = physicalItem.StartPoint - physicalItem.EndPoint;
            m_speed = v / physicalItem.MoveTime;
        }
        else
        {
            m_speed = Vector3.zero;
        }
        m_breakable = physicalItem.Breakable;
        m_type = PhyItemTypes.Platform;
    }
}
