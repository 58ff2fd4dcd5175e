using System;

using UnityEngine;

// 道具组数据类
[System.Serializable]
public class ItemGroupData : ItemData
{
    /// <summary>
    /// 附加条件
    /// </summary>
    public int Addition;
    // 道具Object
    public GameObject Object;
}
