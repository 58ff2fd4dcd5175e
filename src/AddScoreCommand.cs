/*
 * Stores a new score through the package model and, when that call returns a friend record, raises
 * a rank-change event. The event carries the current rank, that friend record and the player's own
 * entry with the new score. A null result from SetScore ends the command without raising any
 * event.
 */
using System;
using System.Linq;

class AddScoreCommand : Command
{
    /// <summary>
    /// Each command instance creates one args object and fills it each time it raises the event.
    /// </summary>
    private RankChangeArgs m_rankChangeArgs;

    public AddScoreCommand()
    { 
        m_rankChangeArgs = new RankChangeArgs();
    }

    public void Execute(int scoreValue)
    {
        FriendData oldData = ObjectManager.MyPkgModel.SetScore(scoreValue);

        if (oldData != null)
        {
            FriendData tempData = ObjectManager.MyFrdModel.FrdList.FirstOrDefault(item => item.FriendID == PlayerSetting.GameID);
            
            m_rankChangeArgs.CurrentRank = ObjectManager.MyFrdModel.GetRank();
            m_rankChangeArgs.FriendData = oldData;

            if (tempData != null)
            {
                m_rankChangeArgs.MyData = tempData;
                // MyData is the entry taken from the friend list, so setting Score here also
                // changes that list entry.
                m_rankChangeArgs.MyData.Score = scoreValue;
            }
            else
            {
                //异常情况
                m_rankChangeArgs.MyData = new FriendData()
                {
                    Name = PlayerSetting.UserNickName,
                    SNSID = PlayerSetting.PlatformID,
                    FriendID = PlayerSetting.GameID,
                    Score = scoreValue
                };
            }
            RaiseEvent(NotifyEventTypes.EventRankChange.ToString(), m_rankChangeArgs);           
        }
    }
}
