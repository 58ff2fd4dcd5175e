/*
 * Item guide data with an extra condition value and its scene object.
 */
using System;

using UnityEngine;

/// <summary>
/// 道具引导数据
/// </summary>
[System.Serializable]
public class ItemGuideData : ItemData
{
    public int Addition;
    // 道具Object
    public GameObject Object;
}
