using System;
using System.Collections.Generic;
using System.Collections;

namespace GameNet.GameNetData
{
    /// <summary>
    /// 定义体力值信息
    /// </summary>
    public class PhysicalValueStruct
    {
        /// <summary>
        /// 点数
        /// </summary>
        public string PointNum;
    }

    /// <summary>
    /// 定义账号的ID和密码
    /// </summary>
    public class IDAndPassWordStruct
    {
        /// <summary>
        /// 账号ID
        /// </summary>
        public string ID;

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord;
    }

    /// <summary>
    /// 星光点信息
    /// </summary>
    public class StarPointStruct
    {
        /// <summary>
        /// 星光点数
        /// </summary>
        public string Num;
    }

    /// <summary>
    /// 游戏币信息
    /// </summary>
    public class GamePointStruct
    {
        /// <summary>
        /// 游戏币数
        /// </summary>
        public string Num;
    }

    /// <summary>
    /// 道具信息
    /// </summary>
    public class PropStruct
    {
        /// <summary>
        /// 道具ID
        /// </summary>
        public string PropID;

        /// <summary>
        /// 道具等级
        /// </summary>
        public string Level;

        /// <summary>
        /// 道具拥有的数量
        /// </summary>
        public string OwnedNum;
    }

    /// <summary>
    /// 成就信息
    /// </summary>
    public class AchievementStruct
    {
        /// <summary>
        /// 成就ID
        /// </summary>
        public string ID;

        /// <summary>
        /// 成就名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 成就完成次数
        /// </summary>
        public int CompleteCount;

        /// <summary>
        /// 成就内容
        /// </summary>
        public string Contents;
                    
        /// <summary>
        /// 成就奖励是否已领取
        /// </summary>
        public string HasTake;

        /// <summary>
        /// 成就类型
        /// </summary>
        public ACHIEVEMENT_TYPE MyType;
    }

    /// <summary>
    /// 定义玩家信息
    /// </summary>
    public class PlayerInfoStruct
    {
        /// <summary>
        /// 玩家的唯一ID
        /// </summary>
        public string UserID;

        /// <summary>
        /// 玩家的UID
        /// </summary>
        public string UinID;
        
        /// <summary>
        /// Session token kept with the player info.
        /// </summary>
        public string SecssionID;

        /// <summary>
        /// 玩家上次玩戏的时间
        /// </summary>
        public string LastGameTime;

        /// <summary>
        /// 当前时间戳
        /// </summary>
        public string CurrentTime;

        /// <summary>
        /// 玩家的昵称
        /// </summary>
        public string Name; 

        /// <summary>
        /// 玩家的游戏最高分
        /// </summary>
        public string HighScore;

        /// <summary>
        /// 玩家当前使用的形象
        /// </summary>
        public string Cur_avatar;

        /// <summary>
        /// 玩家的私钥
        /// </summary>
        public string Key;        
    }   

    /// <summary>
    /// 玩家外观信息
    /// </summary>
    public class PlayerAppearanceStruct
    {
        /// <summary>
        /// 形象ID
        /// </summary>
        public string ID;
    }

    /// <summary>
    /// 好友信息
    /// </summary>
    public class FriendInfoStruct
    {
        /// <summary>
        /// 好友的ID
        /// </summary>
        public string ID;

        /// <summary>
        /// 好友的昵称
        /// </summary>
        public string NickName;

        /// <summary>
        /// 好友主角的形象
        /// </summary>
        public int AvatarID;
        
        /// <summary>
        /// 好友的最高层数（任务类型）
        /// </summary>
        public int BestRecordLevel;

        /// <summary>
        /// 他是否已经给我送过赠送力了
        /// </summary>
        public bool HasSendLifeToMe;

        /// <summary>
        /// 我是否已经收到他的赠送
        /// </summary>
        public bool IHaveGotHisSend;

        /// <summary>
        /// 我是否已经给他赠送过生命力
        /// </summary>
        public bool IsIHaveSend;

        /// <summary>
        /// 好友单词榜
        /// </summary>
        public int WordRank;
    }

    /// <summary>
    /// 世界排行榜玩家简略信息
    /// </summary>
    public class WorldPlayerInfoStruct
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        public string UID;

        /// <summary>
        /// 玩家昵称
        /// </summary>
        public string NickName;

        /// <summary>
        /// 玩家分数
        /// </summary>
        public int Score;
    }

    /// <summary>
    /// 消息返回包
    /// </summary>
    public class MessageStruct
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string ID;

        /// <summary>
        /// 消息来源玩家ID
        /// </summary>
        public string FromPlayerID;

        /// <summary>
        /// 消息来源玩家昵称
        /// </summary>
        public string FromPlayerName;

        /// <summary>
        /// 发送消息的时间
        /// </summary>
        public string SendTime;

        /// <summary>
        /// 消息标题
        /// </summary>
        public string Title; 

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content; 

        /// <summary>
        /// 该消息是否已读
        /// </summary>
        public string IsRead; 
    }

    /// <summary>
    /// 世界排行榜上的玩家信息表
    /// </summary>
    public class RankingStruct
    {
        /// <summary>
        /// 好友信息列表
        /// </summary>
        public List<FriendInfoStruct> WorldRanking = new List<FriendInfoStruct>();
    }

    /// <summary>
    /// 客户端登陆后发回的包
    /// </summary>
    public class LoginStruct
    {
        /// <summary>
        /// 最高分
        /// </summary>
        public int HighScore;

        /// <summary>
        /// 当前角色类型
        /// </summary>
        public int RoleType;

        /// <summary>
        /// 道具列表
        /// </summary>
        public List<PropStruct> Props;

        /// <summary>
        /// 形象列表
        /// </summary>
        public List<PlayerAppearanceStruct> Avatars;

        /// <summary>
        /// 体力
        /// </summary>
        public int PhysicalNum;

        /// <summary>
        /// 游戏币
        /// </summary>
        public int CoinNum;

        /// <summary>
        /// 星光点
        /// </summary>
        public int StarNum;

        /// <summary>
        /// 上次游戏时间
        /// </summary>
        public string LastPlayTimeStamp;

        /// <summary>
        /// 当前时间
        /// </summary>
        public string CurrentTimeStamp;
    }

    /// <summary>
    /// 服务器返回包的基础数据
    /// </summary>
    public class NetRETWorks
    {
        /// <summary>
        /// 服务名
        /// </summary>
        public string Service;

        /// <summary>
        /// 请求动作名
        /// </summary>
        public string Action;

        /// <summary>
        /// 请求发送的参数表
        /// </summary>
        public Hashtable RequestTable;

        /// <summary>
        /// 物品ID
        /// </summary>
        public string ItemID;
    }    
}
