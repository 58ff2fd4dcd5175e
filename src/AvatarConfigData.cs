/*
 * A serializable avatar row: display and model names, icon, detail text, unlock level and currency
 * kept as strings, an integer price, a score bonus and skill strings.
 */
using System;

[Serializable]
public class AvatarConfigData
{
    public int ID;
    public string Name;             //名称
    public string Icon;             //图标
    public string AvatarName;       //克隆的游戏模型的名字
    public string Detail;           //效果说明
    public string NeedLevel;        //需要解锁的玩家等级
    public string CurrencyType;     //使用哪种货币来购买该形象
    public int Price;               //价格
    public float ScoreAdd;          //加分
    public string[] Skills;
}
