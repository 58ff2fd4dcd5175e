/// <summary>
/// Shared record for one achievement, holding its config fields, progress flags and reward. Match
/// decides from a logged event whether the achievement is now reached.
/// </summary>
public abstract class AchiData:PkgDataBase
{
    public  int     SortIndex;
    public int      AchiID;             //编号
    public LogRecordTypes LogType;              //类型
    public string   Name;               //名字
    public string   Description;        //描述
    public int      CountNeed;          //成就达成条件 
    public bool     IsAchieve;          //是否已经完成成就
    public bool     IsCollect;          //是否已经领取奖励
    public int      RewardDiamonds;     //奖励砖石 
    public string SimpleName;

    public abstract bool Match(LogRecordTypes type,object value);
}
