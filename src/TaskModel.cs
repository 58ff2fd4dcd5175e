/*
 * Keeps a pool of tasks and one current task drawn from it at random. Log records reach SumUp, and
 * when the current task's Match succeeds, a completion request goes to the achievement service.
 * TaskOK pays the reward into the character's coins, and the Rqt methods pass an ID to that
 * service's actions. Init must run before AddTask or ChooseTask, because the pool starts out null.
 */
using System;
using System.Collections.Generic;

public class TaskModel : LogAnalyseModel
{
    /// <summary>
    /// 任务列表
    /// </summary>
    private List<TaskData> m_tasks;

    /// <summary>
    /// 当前任务
    /// </summary>
    private TaskData m_taskChoice;

    /// <summary>
    /// 当前任务
    /// </summary>
    public TaskData TaskChoice
    {
      get { return m_taskChoice; }
    }

    #region 常量

    public const string ModelName = "Task";

    #endregion

    public void Init()
    {  
      m_tasks = new List<TaskData>();
    }

    /// <summary>
    /// 抽取任务
    /// </summary>
    public void ChooseTask()
    {
      if (m_tasks.Count > 0)
      {
        // Range with int arguments excludes the upper bound, so temp is always a valid index.
        // Removing the drawn task means it cannot be drawn twice, and an empty pool clears the
        // choice.
        int temp = UnityEngine.Random.Range(0, m_tasks.Count);
        m_taskChoice = m_tasks[temp];
        m_tasks.RemoveAt(temp);
      }
      else
      {
        m_taskChoice = null;
      }
    }

    /// <summary>
    /// 统计目标
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void SumUp(LogRecordTypes type, object value)
    {
      // Match marks the task done when it succeeds, so the request is sent only once per task.
      if (TaskChoice != null && TaskChoice.Match(type, value))
      {
        RqtCompleteTask(TaskChoice.ID.ToString());
      }
    }

    /// <summary>
    /// 领奖
    /// </summary>
    /// <param name="record"></param>
    public void TaskOK(TaskData record)
    {
      record.TaskSucess = true;
      // Going through the Coin setter refreshes the coin display and logs the new total.
      ObjectManager.MyMeldaraModel.Coin += record.RewardCoins;
      Refresh("TaskOK", null);
    }

    /// <summary>
    /// 添加任务
    /// </summary>
    /// <param name="logRecord"></param>
    public void AddTask(TaskData logRecord)
    {
      m_tasks.Add(logRecord);
    }

    #region 请求
    public void RqtGetAchiReward(string ID)
    {
      // Shows the loading notice before the request is sent.
      SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
      ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.RecieveAchievementGiftAction, ID, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public void RqtCompleteAchi(string ID)
    {
      ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.CompleteAchievementAction, ID, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public void RqtCompleteTask(string ID)
    {
      ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.FinishTaskAction, ID, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public void RqtDelTask(string ID)
    {
      ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.DelTaskAction, ID, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
    #endregion
  }
