using System;
using UnityEngine;

// 变身道具孔数据类
[System.Serializable]
public class TransfigurationItemHoleData : ItemData
{
    // 超级蘑菇几率
    public string SuperMushRoomOdd;
    // 豹猫几率
    public string LeopardCatOdd;
    // 叶子几率
    public string LeafOdd;
    // 香蕉几率
    public string BananaOdd;
    // 龙飞几率
    public string DragonFlayOdd;

    // 孔GameObject
    public GameObject Object;
}
