using System.Collections;

/// <summary>
/// 更新每日挑战任务
/// </summary>
public class UpdateChallengeTaskCommand : Command
{
    public void Excute(Hashtable taskInfo)
    {
        // The reply of getYJTask and of getYJTaskPrize carries the current task at its top level.
        // The data is replaced, not merged, so a claimed stage gives way to the next one.
        ChallengeTaskData data = new ChallengeTaskData();
        data.totalStage = int.Parse(HashHelper.GetHashtableObject(taskInfo, "totalStage").ToString());
        // Zero-based: a stage equal to the number of needed values means every stage is done.
        data.stage = int.Parse(HashHelper.GetHashtableObject(taskInfo, "stage").ToString());
        data.msg = HashHelper.GetHashtableObject(taskInfo, "msg").ToString();
        data.value = int.Parse(HashHelper.GetHashtableObject(taskInfo, "value").ToString());
        data.prize = int.Parse(HashHelper.GetHashtableObject(taskInfo, "prize").ToString());
        data.kprize = int.Parse(HashHelper.GetHashtableObject(taskInfo, "kprize").ToString());

        // One needed value per stage, kept as text whether the server sends numbers or strings.
        object[] needValues = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(taskInfo, "needValue"));
        if (needValues != null)
        {
            data.needValue = new string[needValues.Length];
            for (int i = 0; i < needValues.Length; i++)
            {
                data.needValue[i] = needValues[i].ToString();
            }
        }

        ObjectManager.MyPkgModel.ChallengeTaskData = data;

        // The challenge view shows the loading overlay while it waits for this reply.
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
    }
}
