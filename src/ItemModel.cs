/*
 * Base for collectable items, holding ID, position, avatar name, value, type and duration.
 * InitData fills these from the level data and from the item config for that ID, and leaves the
 * type for subclasses to set.
 */
using UnityEngine;

//道具抽象基类
public abstract class ItemModel : Model
{
    protected int m_id;                 //道具编号
    protected Vector3 m_position;       //道具位置
    protected string m_avatarName;      //道具名称
    protected int m_value;              //道具值
    protected ItemTypes m_type;         //类型
    protected int m_duration;           //生效时间

    protected ItemModel()
    {
    }

    public int ID
    {
        get { return m_id; }
        set { m_id = value; }
    }

    public Vector3 Position
    {
        get { return m_position; }
        set { m_position = value; }
    }

    public string AvatarName
    {
        get { return m_avatarName; }
    }

    public int Value
    {
        get { return m_value; }
        set { m_value = value; }
    }

    public ItemTypes Type
    {
        get { return m_type; }
        set { m_type = value; }
    }

    public int Duration
    {
        get { return m_duration; }
        set { m_duration = value; }
    }

    //用来调用自己的配置表
    public virtual void InitData(ItemData data)
    {
        m_id = data.ID;
        // Position takes X and Y from the data, with Z at zero.
        m_position = UnityEngine.Vector3.zero;
        m_position.x = data.PosX;
        m_position.y = data.PosY;
        m_avatarName = ConfigManager.Instance.GetItemByID(m_id).AvatarName;
        ItemConfigData config = ConfigManager.Instance.GetItemByID(data.ID);
        // Value is the config's coin value and duration its effect time, both looked up by the
        // data's ID.
        m_value = config.CoinValue;
        m_duration = config.Duration;
    }
}
