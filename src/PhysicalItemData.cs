/*
 * Level data for a physical brick, tied to its scene object.
 */
using System;
using UnityEngine;

// 实体关卡砖块的数据类
[System.Serializable]
public class PhysicalItemData : ItemData
{
    public GameObject Object;
}
