/*
 * Ends a run. It freezes time, shows a loading notice, raises the jump-over event, and sends the
 * run's results to the game-over action, with the friend IDs encoded as a JSON array.
 */
using System.Collections.Generic;
using UnityEngine;

public class JumpOverCommand : Command
{
    public void Excute(string score, string coin, string exp, string level, string feverTimeNum, List<int> FriendIDList, string clearTime, string RescueTimes)
    {
        string friendIDsJson = string.Empty;
        // A null friend list sends an empty string instead of a JSON array.
        if (FriendIDList != null)
        {
            friendIDsJson = JsonConvertor<int[]>.Object2Json(FriendIDList.ToArray());
        }       

        Time.timeScale = 0;

        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);

        RaiseEvent(NotifyEventTypes.EventJumpOver.ToString(), null);

        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GameOverAction, score, coin, level, feverTimeNum, friendIDsJson, clearTime, RescueTimes);
    }
}
