/*
 * Level data for a letter hole, holding string odds for each of B, O, N, U, S and a bonus letter.
 */
using System;
using UnityEngine;

// 获得字母道具孔数据类
[System.Serializable]
public class LetterItemHoleData : ItemData 
{
    // B几率
    public string BOdd;

    // O几率
    public string OOdd;

    // N几率
    public string NOdd;

    // U几率
    public string UOdd;

    // S几率
    public string SOdd;

    // 额外奖励字母几率
    public string BonusOdd;

    public GameObject Object;
}
