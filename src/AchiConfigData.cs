/*
 * A serializable achievement row: name, description, matching and record rules as text, required
 * count, and reward amount.
 */
using System;

[Serializable]
public class AchiConfigData
{
    public int ID;
    public string Name;         //名称
    public string Des;          //描述
    public string MatchType;    //匹配类型
    public string RecordType;   //记录条件
    public int CountNeed;       //需要数量
    public int Reward;          //奖励数量
    public string SimpleName;
}
