/// <summary>
/// 请求每日挑战任务
/// </summary>
public class ChallengeTaskRequestCommand : Command
{
    public void Excute()
    {
        // Only sends the request; the task data is replaced when the reply arrives
        // (UpdateChallengeTaskCommand), which then raises ActionGetChallengeTask.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskAction);
    }
}
