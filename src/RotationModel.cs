/*
 * Rotating item whose speed setter passes every change to Refresh.
 */
using UnityEngine;

public class RotationModel : PhyItemModel
{
    private float m_speed;

    public RotationModel()
    {

    }

    public float Speed
    {
        get { return m_speed; }
        set
        {
            m_speed = value;
            Refresh( "Speed", null );
        }
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        MakeModelName( "Rotate" );
        m_type = PhyItemTypes.Rotation;
    }

    public void AddForce(Vector3 point)
    {
        // Speed is half the horizontal offset from the push point: item X 10 and point X 4 give 3.
        float len = m_position.x - point.x;
        Speed = len * 0.5f;
    }
}
