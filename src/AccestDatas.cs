using UnityEngine;

/// <summary>
/// Base type for every per-level data container below; each subclass adds an array of level data
/// and inherits this key, and being a ScriptableObject, instances live as Unity assets.
/// </summary>
public class AccestDatasBase : ScriptableObject
{
    /// <summary>
    /// String key shared by every subclass; nothing here checks it for empty or duplicate values.
    /// </summary>
    public string LevelID;
}

/// <summary>
/// 获得物体数据
/// </summary>
public class GainItemAccestDatas : AccestDatasBase
{
    public GainItemHoleData[] _GainItemHoleDatas;
}
/// <summary>
/// 引导数据
/// </summary>
public class GuideAccestDatas : AccestDatasBase
{
    public ItemGuideData[] _GuideDatas;
}
/// <summary>
/// 字母物体数据
/// </summary>
public class LetterItemAccestDatas : AccestDatasBase
{
    public LetterItemHoleData[] _LetterItemHoleData;
}
public class NonTransfigurationItemAccestDatas : AccestDatasBase
{
    //非拉伸物体数据
    public NonTransfigurationItemHoleData[] _NonTransfigurationItemHoleData;
}
/// <summary>
/// 物理物体数据
/// </summary>
public class PhysicalItemAccestDatas : AccestDatasBase
{
    public PhysicalItemData[] _PhysicalItemData;
    /// <summary>
    /// Only this container carries a difficulty value alongside its array.
    /// </summary>
    public int Difficulty;
}
/// <summary>
/// 物体组数据
/// </summary>
public class ItemGroupAccestDatas : AccestDatasBase
{
    public ItemGroupData[] _ItemGroupData;
}
