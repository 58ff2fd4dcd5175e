/*
 * Obstacle: shared physical item setup, then its type is set to Obstacle.
 */
using UnityEngine;

public class ObstacleModel : PhyItemModel
{
    public ObstacleModel()
    {
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        m_type = PhyItemTypes.Obstacle;
    }
}
