/*
 * Transform item whose type comes from the constructor; InitData keeps it.
 */
using UnityEngine;

public class TransformModel : ItemModel
{
    public TransformModel(ItemTypes type)
    {
        m_type = type;
    }

    public override void InitData(ItemData data)
    {
        base.InitData(data);
    }
}
