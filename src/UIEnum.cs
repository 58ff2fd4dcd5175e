/*
 * Global-namespace enums and delegate types shared by the game's UI, physics objects, networking,
 * shop, sharing, sound and threading code. System.Collections supplies the Hashtable in
 * ResponeHandle and System.ComponentModel the DescriptionAttribute on RET_TYPE members, whose text
 * can be read back through reflection. Several enums repeat names found elsewhere with different
 * numbers, so values are best mapped by name, not cast. Enums starting at 0 make their first
 * member the default of an unset field; the others start at 1, where 0 matches no member.
 */
using System.Collections;
using System.ComponentModel;

/// <summary>
/// 所有游戏枚举
/// </summary>
//===============================================================
#region 通用游戏枚举
/// <summary>
/// 物理对象类型
/// </summary>
public enum ObjectType
{
    PlatformNormal=1,
    PlatformRotating=2,
    Obstacle=3,
    Emitter=4,
    LongitudinalWind=5,
    HorizontalWind=6,
    /// <summary>
    /// Matches MyPhysicalItemType for 1 to 6, but 7 is Item here and TanPian there.
    /// </summary>
    Item=7,
}
/// <summary>
/// 物理类型
/// </summary>
public enum PhyItemTypes
{
    /// <summary>
    /// Values 0 to 7 are plain kinds; a 7-digit ID divides to a block between 1000 and 9999, so a
    /// block number never collides with them.
    /// </summary>
    Platform=0,     //平台，包括 旋转，瓷砖，塑料等
    Rotation=1,     // 旋转类，包括竖直旋转，水平旋转
    Spring=2,       // 蹦蹦床 
    SpringLeaf=3,       // 蹦蹦床 芽片
    Obstacle=4,       // 障碍物，仙人掌，针刺，等
    Fan=5,          // 风扇
    Other=6,        // 其他
    Cloud=7,        // cloud to stand on; a type only, not an ID block
    // The members below are thousands-blocks of the 7-digit physical IDs (id / 1000).
    CloudFan=1004,      // cloud emitters, block 1004
    Creamspring=1007,   // spring plates, block 1007
    BreakableLine=1008, // milestone and friends' lines, ID 1008001
    Assistant=1009,     // guide markers, block 1009
    Launcher=1010,      // theme launcher
}

#endregion

#region UI
//===============================================================
/// <summary>
/// UI状态
/// </summary>
public enum UIStatus
{
    /// <summary>
    /// Gaming is 0, so an unset UIStatus reads as in-game.
    /// </summary>
    Gaming = 0, 
    GameOver,   
    MainView,   
    Loading,    
    Welcome,    
    GuideOver   
}

/// <summary>
/// 获得物品界面状态
/// </summary>
public enum UIGameOverSubStatus
{
    /// <summary>
    /// Same names as ShareType but one lower: RankChange is 1 here and 2 there, so converting needs
    /// +1, and ShareType.BeFirst has no match here.
    /// </summary>
    Countting = 0,
    RankChange = 1,
    LevelUp = 2,

}

public delegate void PageItemSelectedHandler(IPagerItem selectedItem);


//===============================================================
#endregion

#region 网络

/// <summary>
/// 和服务器交互返回类型枚举
/// </summary>
public enum RET_TYPE
{
        /// <summary>
        /// SUCESS, RET_NORMAL and SUCCESS are three names for the value 0.
        /// </summary>
        SUCESS = 0, //默认成功
        RET_NORMAL = SUCESS,
        SUCCESS = SUCESS,
        /// <summary>
        /// SUSPEND is 1 here but 0 in GameNet.GameNetData.RET_TYPE, and ERROR_TIME_OUT and the
        /// codes 58 to 61 exist only here, so from ERROR_EXCEPTION on the codes here sit 2 higher:
        /// 6 here, 4 there. Members carry explicit numbers, so adding one does not renumber the
        /// rest.
        /// </summary>
        SUSPEND=1,

        /// <summary>
        /// Each Description sits at the end of a line but attaches to the member declared after it:
        /// this one labels SUCESS_GATE_RET, and the one after SUCESS_GATE_RET = 2 labels
        /// ERROR_REQUEST_CANT_BEGIN. Moving or deleting one member line therefore shifts labels
        /// between members; the zero and SUSPEND names above carry none.
        /// </summary>
        [Description("SNS成功!")]
        SUCESS_GATE_RET = 2,          [Description("请求失败!")]
        ERROR_REQUEST_CANT_BEGIN = 3, [Description("連接服務器失敗!")]
        ERROR_NO_DATA = 4,            [Description("连接服务器超时!")]
        ERROR_TIME_OUT = 5,           [Description("EXCEPTION!")]
        ERROR_EXCEPTION = 6,          [Description("系统错误!")]
        ERROR_SYSTEM = 7,             [Description("运行时错误!")]
        ERROR_RUNTIME_ERROR = 8,      [Description("Session过期!")]
        ERROR_SESSION_EXPIRED = 9,    [Description("服务器繁忙!")]
        ERROR_SERVER_BUSY = 10,       [Description("账号被锁定!")]
        ERROR_ACCOUNT_BLOCKED = 11,   [Description("多处登陆错误!")]
        ERROR_ACCOUNT_MULTI_LOGIN = 12,   [Description("未加载错误!")]
        ERROR_EXTENSION_NOT_LOADED = 13,  [Description("MEMCACHE错误!")]
        ERROR_MEMCACHE = 14,              [Description("MEMCACHED错误!")]
        ERROR_MEMCACHED = 15,             [Description("MYSQL错误!")]
        ERROR_MYSQL = 16,                 [Description("MYSQLI错误!")]
        ERROR_MYSQLI = 17,                [Description("PDO错误!")]
        ERROR_PDO = 18,                   [Description("REDIS错误!")]
        ERROR_REDIS = 19,                 [Description("CURL错误!")]
        ERROR_CURL = 20,                  [Description("SNS非法的配置!")]
        ERROR_SNS_INVALID_CONFIG = 21,    [Description("SNS非法的参数!")]
        ERROR_SNS_INVALID_PARAM = 22,     [Description("用户Session过期!")]
        ERROR_SNS_SESSION_EXPIRED = 23,   [Description("SNS API返回失败!")]
        ERROR_SNS_API_BAD_RETURN = 24,    [Description("SNS调用API错误!")]
        ERROR_SNS_API_FAIL = 25,          [Description("插件错误!")]
        ERROR_PLUGIN = 26,                [Description("错误!")]
        ERROR_TRANS_LOG = 27,             [Description("用户错误!")]
        ERROR_USER = 28,                  [Description("用户参数错误!")]
        ERROR_USER_PARAMS_ERROR = 29,     [Description("未知错误!")]
        ERROR_UNKNOW = 30,                [Description("服务器返回未知错误.")]
        ERROR_NO_RET = 31,                [Description("购买物品失败.")]
        ERROR_GAME_BUY_ITEM_FIELD = 32,   [Description("升级属性失败-金币不足.")]
        ERROR_GAME_UPGRADE_PROPERTY_COIN = 33,   [Description("兑换形象失败-已有.")]
        ERROR_GAME_EXCHANGE_AVARTAR_EXIST = 34,  [Description("兑换失败-物品不足.")]
        ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT = 35,    [Description("体力不足.")]
        ERROR_GAME_LIVE = 36,                    [Description("开始游戏失败.")]
        ERROR_GAME_PLAY_GAME_FIELD = 37,         [Description("升级属性失败-级别错误.")]
        ERROR_GAME_UPGRADE_PROPERTY_LEVEL = 38,  [Description("兑换失败-扣除物品失败.")]
        ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR = 39,  [Description("使用形象失败-没有该形象.")]
        ERROR_GAME_USE_AVARTAR_NOT_EXIST = 40,   [Description("购买并使用失败-金币不足.")]
        ERROR_GAME_BUY_AND_USE_ITEM_COIN = 41,   [Description("购买物品失败-不能直接购买.")]
        ERROR_GAME_BUY_ITEM_CAN_NOT_BUY = 42,    [Description("购买并使用失败-不能购买并使用.")]
        ERROR_GAME_BUY_AND_USE_CAN_NOT = 43,                  [Description("BASE物品不存在")]
        ERROR_GAME_ITEM_NOT_EXIST = 44,                       [Description("属性级别不存在.")]
        ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL = 45,          [Description("开始游戏所需要支付金币不足.")]
        ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 46,           [Description("购买体力,钻石不足.")]
        ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR = 47,            [Description("体力值已满.")]
        ERROR_GAME_BUY_LIFE_IS_FULL = 48,                     [Description("购买金币,没有响应配置.")]
        ERROR_GAME_BUY_COIN_NOT_EXIST = 49,                   [Description("购买金币,钻石不足.")]
        ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR = 50,            [Description("游戏结束后加物品失败")]
        ERROR_GAME_OVER_ADD_ITEM_FAIL = 51,                   [Description("接收体力次数已经用完.")]
        ERROR_GAME_RECIVE_ERROR_MAX = 52,                     [Description("请稍后再赠送体力.")]
        ERROR_GAME_LIFE_HAD_SEND = 53,                        [Description("今天已经接受该好友赠送体力.")]
        ERROR_GAME_LIFE_HAD_RECIVE = 54,                      [Description("订单不存在")]
        ERROR_ORDER_CHECK_NOT_EXIST = 55,                     [Description("订单未处理")]
        ERROR_ORDER_CHECK_NOT_RECIVE = 56,                   [Description("订单失败")]
        ERROR_ORDER_CHECK_FAIL = 57,                            [Description("当前体力超25,不能继续接受赠送体力!")]
        ERROR_GAME_CANNOT_RECEIVE_LIFE = 58,                     [Description("今天已经接收好友赠送的10点体力了")]
        ERROR_GAME_RECEIVE_LIFE_0_IS_FULL = 59,                [Description("今天成功索要了10点体力了")]
        ERROR_GAME_RECEIVE_LIFE_2_IS_FULL = 60,               [Description("您的好友被赠送的次数已满")]
        ERROR_GAME_PRESENT_LIFE_IS_FULL = 61,
}

/// <summary>
/// RET_TYPE here resolves to the global enum in this file, since neither imported namespace
/// declares one, so handlers receive its numbering, not that of GameNet.GameNetData.
/// </summary>
public delegate void ResponeHandle(string ItemID, Hashtable responeHashtable, RET_TYPE theType);

//===============================================================
#endregion



#region 物品道具
//===============================================================

/// <summary>
/// 可选取的物品类型
/// </summary>
public enum SelectedItemType
{
    GainItem = 1,           /*购买的普通物品*/
    LetterItem = 2,         /*字母形象*/
    TransformItem = 3,      /*地图替换形象（多）*/
    NonTransformItem = 4,   /*替换单个物品形象（多个）*/
    CoinGroupItem = 5,
}

//===============================================================
#endregion

#region 广告
//===============================================================
/// <summary>
/// 广告类型
/// </summary>
public enum PropagandaType
{
    Avatar = 1,
    Growing = 2,
    Pet = 3,
    FirstInGame = 4,

}
//===============================================================
#endregion

#region 技能


/// <summary>
/// 技能类别
/// </summary>
public enum SkillType
{
    DubleJump = 1,      //二段跳
    Gliding = 2,        //滑翔
    ThibleJump = 3,     //大回环
    Desperate = 4,      //绝地反击
    Resurrection = 5,   //死亡复活
    TakeAll = 6,        //伯乐识马
    SplitAvatar = 7,    //碎片化的保护
    PetTakeAll = 8,     //宠物吸金
    FeverStrengthen = 9,//极限加强
   
}

/// <summary>
/// 技能升级状态：无，升级，学习
/// </summary>
public enum SkillUpgradeType
{
    /// <summary>
    /// None is 0, so an unset value means no upgrade.
    /// </summary>
    None = 0,
    Upgrade = 1,
    NewSkill = 2,
    
};

#endregion

#region 商店


public enum PriceType
{
    Diamond = 1,
    RMB = 2,
    Coin = 3,
}

public enum ShopPetStatus
{
    /// <summary>
    /// Egg is 0, the default of an unset status.
    /// </summary>
    Egg = 0,
    Pet = 1,

    
}
//===============================================================
#endregion

#region 分享


/// <summary>
/// 分享平台
/// </summary>
public enum PlatformType
{
    /// <summary>
    /// Unlike ShareType, numbering starts at 0, so an unset PlatformType is TencentWeibo.
    /// </summary>
    TencentWeibo = 0,
    QQZone = 1,
    SinaWeibo = 2,
    IAround = 3,
}

/// <summary>
/// 分享类型
/// </summary>
public enum ShareType
{ 
    Countting=1,
    RankChange=2,
    LevelUp=3,
    BeFirst=4,
}

public enum NoticeType
{
    /// <summary>
    /// SUCESS is 0 as in the RET_TYPE enums, so an unset NoticeType reads as success.
    /// </summary>
    SUCESS=0,
    NOT_ENOUGH_MONEY=1,
    GAME_PAUSE=2,

}

/// <summary>
/// Both take no arguments and return nothing, yet they are distinct delegate types: an OKButton
/// instance cannot be assigned to a CancelButton variable, though the same method can back either.
/// </summary>
public delegate void OKButton();
public delegate void CancelButton();
//===============================================================
#endregion

#region 声音

/// <summary>
/// UI音效类型
/// </summary>
public enum UIAudioTypes
{
    /// <summary>
    /// Values run 0 to 12 with no gaps, 13 members, so a value can index a 13-entry list directly;
    /// appending a member keeps the existing indexes.
    /// </summary>
    Cancel=0,
    CoinAdd=1,
    DiamondAdd=2,
    Energy=3,
    GetPet=4,
    LevelUp=5,
    logo=6,
    PetLevelUp=7,
    RankUp=8,
    EggBreak=9,
    CounttingTing=10,
    AddEnergy=11,
    CreamAdd=12
};


#endregion

#region 异步

/// <summary>
/// Where a queued request runs: on the thread that dequeues it, or on a new thread.
/// </summary>
public enum StartThread { SelfThread, NewThread }

public delegate void ProgressUpdateDelegate(string msg,float progress);
#endregion
