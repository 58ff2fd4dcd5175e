/// <summary>
/// 领取每日挑战任务奖励
/// </summary>
public class ChallengeTaskPrizeRequestCommand : Command
{
    public void Excute()
    {
        // Only sends the request; the prize is added and the next stage stored when the reply
        // arrives, which then raises ActionGetChallengeTaskPrize.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskPrizeAction);
    }
}
