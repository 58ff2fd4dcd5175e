/*
 * Keeps the friend list and the IDs of friends whose lines were broken. Updates are merged by
 * FriendID, the list is sorted by score, and it answers rank and per-level-range queries for
 * breakable lines.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class FriendModel : Model
{
    public const string ModelName = "Friend";

    private List<FriendData> m_frdList;
    public List<FriendData> FrdList { get { return m_frdList; } }

    private List<int> m_frdBeated;

    public FriendModel()
    {
        m_modelName = ModelName;
        m_frdList = new List<FriendData>();
        m_frdBeated = new List<int>();
    }

    public void UpdateFriendsList(List<FriendData> listData)
    {
        // The incoming list replaces the stored one only when the stored one is null; otherwise
        // entries are matched by FriendID, then updated in place or appended.
        if (m_frdList == null)
        {
            m_frdList = listData;
        }
        else
        {
            listData.ApplyAllItem((item) =>
            {
                var frd = m_frdList.Find((other) =>
                {
                    return other.FriendID == item.FriendID;
                });
                if (frd == null)
                {
                    m_frdList.Add(item);
                }
                else
                {
                    frd.Update(item);
                }
            });
        }
    }

    public void SortFriendsList()
    {
        m_frdList.Sort(new FrdListSortByScore());
        for (int i = 0; i < m_frdList.Count; i++)
        {
            // SortName is the position padded to three digits, so index 7 gives 007.
            m_frdList[i].SortName = i.ToString("D3");
        }
    }

    public int GetRank()
    {
        new SortFrdListCommand().Execute();
        int rank = 0;
        for (int i = 0; i < ObjectManager.MyFrdModel.FrdList.Count; i++)
        {
            // Counts friends with a strictly higher score than the player's, so ties share a rank;
            // two friends above gives rank 3.
            if (ObjectManager.MyPkgModel.Score < ObjectManager.MyFrdModel.FrdList[i].Score)
            {
                rank++;
            }
        }
        return rank + 1;
    }

    public List<FriendData> GetBrkLines(int minLevel, int maxLevel)
    {
        var list = m_frdList.FindAll((item) =>
        {
            // Half-open range: minLevel is included and maxLevel is not.
            return item.BestLevel >= minLevel && item.BestLevel < maxLevel;
        });

        return list;
    }

    public List<int> GetFrdsBeatedList()
    {
        return m_frdBeated;
    }

    public void BrkLine(int lineValue)
    {
        var frd = m_frdList.Find((item) =>
        {
            return item.BestLevel == lineValue;
        });
        // Records the ID of the first friend whose best level equals the line value.
        m_frdBeated.Add(Convert.ToInt32(frd.FriendID));
    }
}
internal class FrdListSortByScore : IComparer<FriendData>
{
    public int Compare(FriendData x, FriendData y)
    {
        return y.Score - x.Score;
    }

}
