using System;
using UnityEngine;

// 非变身道具孔数据类
[System.Serializable]
public class NonTransfigurationItemHoleData : ItemData
{
    // 护盾几率
    public string ShieldOdd;
    // 鞋子几率
    public string ShoesOdd;
    // 磁铁几率
    public string MagnetOdd;
    // 反磁铁几率
    public string AntiMagnetOdd;
    // 钢球几率
    public string SteelBallOdd;
    // 火箭几率
    public string RocketOdd;
    // 降落伞几率
    public string ParachuteOdd;
    // 限时超级蘑菇几率
    public string AgingSuperMushroomOdd;
    // 限时豹猫几率
    public string LimitationCivetCatsOdd;
    // 限时香蕉几率
    public string AgingBananasOdd;
    // 限时叶子几率
    public string AgingLeavesOdd;
    // 限时直升机几率
    public string AgingHelicoptersOdd;

    // 孔GameObject
    public GameObject Object;
}
