/*
 * Base for level physical items. InitData copies the ID and X/Y position from the level data,
 * leaves Z at zero, and takes the avatar name from the physical item config. Subclasses then set
 * the type and read their own fields.
 */
using UnityEngine;

public abstract class PhyItemModel : Model
{
    public const string ModelName = "PhyItem";

    protected int m_id;
    protected Vector3 m_position;
    protected string m_avatarName;
    protected PhyItemTypes m_type;

    protected PhyItemModel()
    {
    }

    public int ID
    {
        get { return m_id; }
    }

    public Vector3 Position
    {
        get { return m_position; }
    }

    public string AvatarName
    {
        get { return m_avatarName; }
    }

    public PhyItemTypes Type
    {
        get { return m_type; }
        set { m_type = value; }
    }

    public virtual void InitData(PhysicalItemData data)
    {
        m_id = data.ID;
        m_position = UnityEngine.Vector3.zero;
        m_position.x = data.PosX;
        m_position.y = data.PosY;
        m_avatarName = ConfigManager.Instance.GetPhysicalItemByID(m_id).AvatarName;
    }
}
