/*
 * Adds each matching record's value to CountCurrent; when it reaches CountNeed the achievement is
 * marked reached and Match returns true once.
 */
using System;

/// <summary>
/// 累积成就
/// </summary>
public class AchiTimesData : AchiData
{
    /// <summary>
    /// 当前计数
    /// </summary>
    public int CountCurrent;

    public override bool Match(LogRecordTypes type, object value)
    {
      if (LogType != type || IsAchieve)
      {
        return false;
      }

      bool result = false;
      CountCurrent += Convert.ToInt32(value);
      if (CountCurrent >= CountNeed)
      {
        result = true;
        IsAchieve = true;
      }
      return result;
    }

}
