/*
 * Boost item whose type comes from the constructor; InitData keeps it.
 */
using UnityEngine;

public class BoostItemModel : ItemModel
{
    public BoostItemModel(ItemTypes type)
    {
        m_type = type;
    }

    public override void InitData(ItemData data)
    {
        base.InitData(data);
    }
}
