/*
 * Adds each matching record's value to TimesCurrent; once the total reaches CountNeed the task is
 * marked done and Match returns true, and it returns false after that.
 */
using System;

public class TaskAccumData : TaskData
  {
    /// <summary>
    /// 当前计数
    /// </summary>
    public int TimesCurrent;

    public override bool Match(LogRecordTypes type, object value)
      {
      if (LogType != type || TaskSucess)
      {
        return false;
      }

      bool result = false;
      TimesCurrent += Convert.ToInt32(value);
      if (TimesCurrent >= CountNeed)
      {
        result = true;
        TaskSucess = true;
      }
      return result;
    }
  }
