/*
 * Succeeds when one matching record's value reaches CountNeed, for example 120 against 100; the
 * values are compared, not summed.
 */
using System;

public class TaskCompareData : TaskData
  {
    public override bool Match(LogRecordTypes type, object value)
      {
      if (LogType != type || TaskSucess)
      {
        return false;
      }

      bool result = false;
      int temp = Convert.ToInt32(value);
      if (temp >= CountNeed)
      {
        result = true;
        TaskSucess = true;
      }
      return result;
    }
  }
