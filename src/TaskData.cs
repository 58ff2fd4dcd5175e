/// <summary>
/// Base of a play task; Match decides completion from one log event and sets TaskSucess when it
/// does.
/// </summary>
public abstract class TaskData
  {
    /// <summary>
    /// 成就ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 描述
    /// </summary>
    public string Description;

    /// <summary>
    /// 匹配类型
    /// </summary>
    public LogRecordTypes LogType;

    /// <summary>
    /// 是否完成
    /// </summary>
    public bool TaskSucess;

    /// <summary>
    /// 奖励的金币数
    /// </summary>
    public int RewardCoins;

    /// <summary>
    /// 需要计数
    /// </summary>
    public int CountNeed;

    /// <summary>
    /// 描述带占位符
    /// </summary>
    public string SimpleDescription;


    public abstract bool Match(LogRecordTypes type, object value);

  }
