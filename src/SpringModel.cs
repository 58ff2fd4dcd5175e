/*
 * Spring platform: runs the full platform setup, then reads its horizontal and vertical speed
 * boosts from the same config.
 */
using UnityEngine;

public class SpringModel : PlatformModel
{
    protected float m_speedAddX;
    protected float m_speedAddY;

    public SpringModel()
    {
    }

    public float SpeedAddX
    {
        get { return m_speedAddX; }
        set { m_speedAddX = value; }
    }

    public float SpeedAddY
    {
        get { return m_speedAddY; }
        set { m_speedAddY = value; }
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        PhysicalItemConfigData physicalItem = ConfigManager.Instance.GetPhysicalItemByID(m_id);
        m_speedAddX = physicalItem.SpeedAddX;
        m_speedAddY = physicalItem.SpeedAddY;
        // Set after the base call, which had set the type to Platform.
        m_type = PhyItemTypes.Spring;

    }
}
