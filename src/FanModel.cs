/*
 * Fan platform model: after the shared setup it reads the push speed and its attenuation from the
 * physical item config for its ID.
 */
using UnityEngine;

public class FanModel : PhyItemModel
{
    private Vector3 m_fanSpeed;
    private float m_speedAttenuation;

    public FanModel()
    {

    }

    public Vector3 FanSpeed
    {
        get { return m_fanSpeed; }
    }

    public float SpeedAttenuation
    {
        get { return m_speedAttenuation; }
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        m_type = PhyItemTypes.Fan;
        PhysicalItemConfigData physicalItem = ConfigManager.Instance.GetPhysicalItemByID(m_id);
        // Z is left at zero, so the push lies only in the X/Y plane.
        m_fanSpeed = new Vector3( physicalItem.SpeedAddX, physicalItem.SpeedAddY );
        m_speedAttenuation = physicalItem.SpeedAttenuation;

    }
}
