/*
 * Guide item: shared item config setup, then type Guide.
 */
using UnityEngine;

public class GuideModel : ItemModel
{
    public GuideModel()
    {

    }

    public override void InitData(ItemData data)
    {
        base.InitData(data);
        m_type = ItemTypes.Guide;
    }
}
