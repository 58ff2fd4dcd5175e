/*
 * Tracks the player's achievements. Log records reach SumUp: a matching achievement raises an
 * achievement event, and three static counters tally fever entries, coins and clears. UpdateAchi
 * adopts or merges the achievement list, SortAchiDatas orders it through AchiListSort, and
 * CollectAchi marks a reward as taken. The list stays null until UpdateAchi runs, so the other
 * methods need it first.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 成就
/// </summary>
public class AchiModel : LogAnalyseModel
{
    #region 常量

    public const string ModelName = "Achievement";

    #endregion

    //弹跳次数
    public static int EnterfeverTimes;
    //收集货币
    public static int CollectCoins;
    //免费
    public static int ClearTimes;

    /// <summary>
    /// 成就列表
    /// </summary>
    private List<AchiData> m_achiDatas;
    /// <summary>
    /// 成就列表
    /// </summary>
    public List<AchiData> AchiList {
      get { return m_achiDatas; }
    }

    /// <summary>
    /// 已完成未领取成就个数
    /// </summary>
    /// <returns></returns>
    public int AchiOKCount()
    {
      // Counts achievements that are reached but whose reward is not yet collected.
      return m_achiDatas.Count(item => item.IsAchieve && !item.IsCollect);
    }

    /// <summary>
    /// 统计目标
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void SumUp(LogRecordTypes type, object value)
    {
      // Find calls Match in list order until one returns true, so entries after that one are not
      // consulted for this record.
      AchiData data = m_achiDatas.Find(item => item.Match(type, value));
      if (data != null)
      {
        AchiOK(data);
      }

      if (type == LogRecordTypes.GetEnterFever)
      {
        // value must be a boxed int for these three record types, or the cast throws.
        EnterfeverTimes += (int) value;
      }
      else if (type == LogRecordTypes.GetCoin)
      {
        CollectCoins += (int) value;
      }
      else if (type == LogRecordTypes.GetClear)
      {
        ClearTimes += (int) value;
      }
    }

    /// <summary>
    /// 领奖
    /// </summary>
    /// <param name="record"></param>
    public void CollectAchi(AchiData record)
    {
      record.IsCollect = true;
      RaiseEvent(NotifyEventTypes.EventAchiCollect.ToString(), new AchiArgs { Achi = record });
    }

    /// <summary>
    /// 成就达成
    /// </summary>
    /// <param name="record"></param>
    private void AchiOK(AchiData record)
    {
      RaiseEvent(NotifyEventTypes.EventAchiOk.ToString(), new AchiArgs { Achi = record });
    }

    public void UpdateAchi(List<AchiData> records)
    {
      if (m_achiDatas == null)
      {
        // The first list is kept by reference; later calls merge into it by AchiID, updating known
        // entries and appending new ones.
        m_achiDatas = records;
      }
      else
      {
        records.ApplyAllItem(item =>
        {
          AchiData temp = m_achiDatas.Find(achi => achi.AchiID == item.AchiID);
          if (temp == null)
          {
            m_achiDatas.Add(item);
          }
          else
          {
            temp.Update(item);
          }
        });
      }
    }

    public void SortAchiDatas()
    {
      m_achiDatas.Sort(new AchiListSort());
      // SortIndex stores each entry's position after sorting.
      for (int i = 0; i < m_achiDatas.Count; i++)
      {
        m_achiDatas[i].SortIndex = i;
      }
    }
}

/// <summary>
/// Puts uncollected achievements before collected ones, then achieved before unachieved, then
/// orders by ascending AchiID; for example, an achieved but uncollected entry sorts ahead of an
/// unachieved one.
/// </summary>
class AchiListSort : IComparer<AchiData>
{
  public int Compare(AchiData x, AchiData y)
  {
    if (x.IsCollect != y.IsCollect)
    {
      if (x.IsCollect)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }

    if (x.IsAchieve != y.IsAchieve)
    {
      if (x.IsAchieve)
      {
        return -1;
      }
      else
      {
        return 1;
      }
    }
    return x.AchiID - y.AchiID;
  }
}
