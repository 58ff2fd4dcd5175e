/*
 * Adds to the task model each task whose status in the server's task table is "0". Each task is
 * created by the task factory and marked as not yet succeeded.
 */
using System.Collections;
using System.Collections.Generic;

public class UpdateTaskCommand : Command
{
    public void Execute(Hashtable userInfo)
    {
        Hashtable taskTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "task"));

        List<int> taskIDs = new List<int>();

        if (taskTable != null)
        {
            foreach (DictionaryEntry de in taskTable)
            {
                // Entries with other status values are skipped, and so are IDs for which the
                // factory returns null.
                if (de.Value.ToString() == "0")
                {
                    taskIDs.Add(int.Parse(de.Key.ToString()));                    
                }
            }
        }

        CommonTools.ApplyAllItem<int>(taskIDs, delegate(int item) {
            TaskData taskData = TaskDataFactory.GetTaskDataByID(item);
            if (taskData != null)
            {
                taskData.TaskSucess = false;                

                ObjectManager.MyTaskModel.AddTask(taskData);
            }
        });
    }
}
