/*
 * Item group: unlike other items it skips the shared config. It takes its value from the group
 * config's Addition and uses a fixed avatar name.
 */
using UnityEngine;

public class ItemGroupModel : ItemModel
{
    public ItemGroupModel()
    {

    }

    public override void InitData(ItemData data)
    {
        m_id = data.ID;
        m_value = ConfigManager.Instance.GetGroupByID(m_id).Addition;
        m_position = UnityEngine.Vector3.zero;
        m_position.x = data.PosX;
        m_position.y = data.PosY;
        m_avatarName = "ItemGroup";

        m_type = ItemTypes.Group;
    }
}
