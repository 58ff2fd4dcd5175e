/*
 * Plain data holders for boosts, inbox messages, friend requests, nearby players and challenge
 * stages, plus classes shaped after profile, friend-list, nearby-ranking and invitation results.
 * Most of them derive from PkgDataBase, so PkgDataBase.Update can refresh them field by field.
 * Only BoostData holds logic: its lock check reads the player's level from
 * ObjectManager.MyPkgModel each time it is queried. The profile and list classes keep most values
 * as strings, and they nest User records inside Friend and Rank entries.
 */
using System;
using System.Collections.Generic;

public class BoostData : PkgDataBase
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 道具名称
    /// </summary>
    public string Name;

    /// <summary>
    /// 道具的简写 在报错时候使用
    /// </summary>
    public string Name_Simple;

    /// <summary>
    /// 拥有数量
    /// </summary>
    public int OwnCount;

    /// <summary>
    /// 价格
    /// </summary>
    public int Price;

    /// <summary>
    /// 解锁等级
    /// </summary>
    public int LevelLimit;
    /// <summary>
    /// 介绍
    /// </summary>
    public string Desciption;

    /// <summary>
    /// 道具icon
    /// </summary>
    string m_iconName;

    /// <summary>
    /// 打点名称
    /// 第一位：
    /// 1 是价格点
    /// 2 是个人属性点
    /// 3 此点是送道具界面的道具槽
    /// 第二位：
    /// 1 第一个点
    /// 第三位：
    /// 1 - 3 是1.2.3点
    /// </summary>
    public string LocationIndex_ObjectName;

    /// <summary>
    /// 道具是否不解锁
    /// </summary>
    public bool IsUnlock
    {
        get
        {
            // True means the boost is still locked, despite the name: with LevelLimit 5 and player
            // level 3 this returns true, and at level 5 it returns false.
            return LevelLimit > ObjectManager.MyPkgModel.Level;
        }
 	}

    /// <summary>
    /// 道具icon
    /// </summary>
    public string IconName
    {
        get { return m_iconName; }
        set { 
            m_iconName = value ;
        }
    }
}

/// <summary>
/// An inbox entry with a MessageBoxType, sender details, contents, an ID and a count.
/// </summary>
public class MessageData : PkgDataBase
{
    /// <summary>
    ///  消息类型
    /// </summary>
    public MessageBoxType Type;

    public string SendTime;//发送时间
    public string SenderName;//发送者名字

    public string IconAdrs;//发送这头像地址
    public int ID;

    public string Contents;

    public int count;
}

public class AskFriendData : PkgDataBase
{
    public string friendName;

    public string content;

    public string IconAdrs;

    public int friendID;
}


/// <summary>
/// One nearby player, with distance as an int and the SNS ID and invite flag as strings.
/// </summary>
public class NearByPlayerData : PkgDataBase
{
    public int id;
    public string name;
    public string iconAddr;
    public int score;
    public int distance;
    public string SNSID;
    public string inviteflag;

}
/// <summary>
/// Progress within a staged challenge: the current stage out of totalStage, the value reached, a
/// per-stage needValue list kept as strings, and two prize amounts.
/// </summary>
public class ChallengeTaskData : PkgDataBase
{
    public int totalStage;
    public int stage;
    public string msg;
    public int value;
    public string[] needValue;
    public int prize;
    public int kprize;
}

public class UserDetail
{
    public int status;
    public Basic basic;
    public User user;
}
public class Basic
{
    public string love;
    public string occupation;
    public string appearance;
    public string fansnum;
    public string address;
    public string relation;
    public string horoscope;
    public string salary;
    public string hobbies;
    public string purpose;
    public string blood;
    public string visitnum;
}
public class User
{
    public string vip;
    public string icon;
    public string isonline;
    public string nickname;
    public string age;
    public string userid;
    public string gender;
    public string lng;
    public string notes;
    public string lastonlinetime;
    public string selftext;
    public string lat;
    public string weibo;
    public string forbid;
}
/// <summary>
/// One page of a friend list: pageno and pagesize select the page, amount is kept separately, and
/// users holds that page's entries.
/// </summary>
public class Friends
{
    public int amount;
    public int pagesize;
    public List<Friend> users;
    public int pageno;
    public string status;
}
public class Friend
{
    public string relation;
    public string score;
    public User user;
    public string distance;
    public string inviteflag;
}
/// <summary>
/// One page of the nearby ranking, together with the player's own rank field.
/// </summary>
public class RankList_near
{
    public int amount;
    public int pagesize;
    public int rank;
    public List<Rank> users;
    public int pageno;
    public string status;
}

public class Rank
{
    public int rank;
    public string distance;
    public List<Score> scores;
    public string selftext;
    public User user;
}

public class Score
{
    public string value;
    public string name;
}


public class InvitationResult
{
    public string status;
    public string leftcount;
    public string goldnum;
}
