/// <summary>
/// 好友信息
/// </summary>
public class FriendData : PkgDataBase
{
    /// <summary>
    /// Pet and avatar are kept as IDs; the full records are looked up elsewhere.
    /// </summary>
    public int CurrentPet;
    //宠物等级
    public int CurrentPetLevel;
    public int TotleExp;

    /// <summary>
    /// 排序标识符
    /// </summary>
    public string SortName;

    /// <summary>
    /// SNS上的账号ID
    /// </summary>
    public string SNSID;

    /// <summary>
    /// 好友的ID
    /// </summary>
    public string FriendID;

    /// <summary>
    /// 好友的昵称
    /// </summary>
    public string Name;

    /// <summary>
    /// 好友主角的形象
    /// </summary>
    public int AvatarID;

    /// <summary>
    /// 好友的最高分
    /// </summary>
    public int Score;

    /// <summary>
    /// 是否是此游戏NPC
    /// </summary>
    public bool IsNPCFriend;

    /// <summary>
    /// 他是否已经给我送过赠送力了
    /// </summary>
    public bool HasSendLifeToMe;
    /// <summary>
    /// 我是否已经给他赠送过生命力
    /// </summary>
    public bool IHaveSendLifeToHim;

    /// <summary>
    /// 头像地址
    /// </summary>
    public string PictureURL;

    /// <summary>
    /// 是否被击倒
    /// </summary>
    public bool IsBeated;

    /// <summary>
    /// 最佳模式
    /// </summary>
    public int BestLevel;

    /// <summary>
    /// 赠送的次数
    /// </summary>
    public int SendCountTime;
}
