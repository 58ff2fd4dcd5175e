/*
 * Builds a task from its TaskDB row: a MatchType of Compare gives a TaskCompareData, and any other
 * value gives an accumulating TaskAccumData.
 */
using System;
using System.Linq;

public class TaskDataFactory
  {
    public static TaskData GetTaskDataByID(int id)
    {
      TaskData task;
      TaskConfigDataBase taskConfig = ConfigManager.Instance.TaskDB;
      // First throws InvalidOperationException when no row has this ID.
      TaskConfigData taskConfigData = taskConfig._dataTable.First(item => item.ID == id);

      if (taskConfigData.MatchType == "Compare")
      {
        task = new TaskCompareData();
      }
      else
      {
        task = new TaskAccumData();
      }
      // The reward scales with player level, so Base 100 plus Reward 10 at level 5 gives 150
      // coins.
      task.ID = id;

      //描述
      task.Description = taskConfigData.Des;

      //类型
      task.LogType = (LogRecordTypes)Enum.Parse(typeof(LogRecordTypes), taskConfigData.RecordType);

      //需求数量
      task.CountNeed = taskConfigData.CountNeed;

      //奖励计算
      task.RewardCoins = taskConfigData.Base + (taskConfigData.Reward*ObjectManager.MyPkgModel.Level);

      //成功标识
      task.TaskSucess = false;

      //简单描述
      task.SimpleDescription = taskConfigData.Simple_des;
      return task;
    }
  }
