/*
 * Level data for a hole granting stars, coins or experience, with odds held both as structured
 * sets and as strings.
 */
using System;
using UnityEngine;

// 获得星星硬币经验道具孔数据类
[System.Serializable]
public class GainItemHoleData : ItemData 
{
    // 星星值几率
    public ScoreOddData ScoreOdds;
    public string ScoreOdd;

    // 硬币值几率
    public CoinOddData CoinOdds;
    public string CoinOdd;

    // 经验值几率
    public ExpOddData ExpOdds;
    public string ExpOdd;

    public GameObject Object;
}
