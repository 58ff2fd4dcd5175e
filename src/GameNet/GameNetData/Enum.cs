/*
 * Result and status codes for network calls and game actions: request state, server return codes,
 * achievement kinds, per-operation outcomes and a connection error flag. Every enum here takes
 * implicit values counting up from 0, except where SUCESS is pinned, so inserting or reordering a
 * member renumbers every member after it.
 */
namespace GameNet.GameNetData
{
    /// <summary>
    /// NET_REQUESTING is 0, so a field of this type left at its default reads as requesting rather
    /// than idle.
    /// </summary>
    public enum NET_STATUS_TYP
    {
        NET_REQUESTING, NET_IDLE
    }
    /// <summary>
    /// 网络返回类型枚举
    /// </summary>
    public enum RET_TYPE
    {
        /// <summary>
        /// SUSPEND takes the implicit value 0 and SUCESS is then set to 0 as well, so both names
        /// are the same value and a comparison cannot tell them apart.
        /// </summary>
        SUSPEND,
        SUCESS = 0, //默认成功
        /// <summary>
        /// Counting resumes from SUCESS, so SUCESS_GATE_RET is 1, ERROR_REQUEST_CANT_BEGIN 2 and
        /// ERROR_EXCEPTION 4, on up to ERROR_ORDER_CHECK_FAIL at 55; the global-namespace RET_TYPE
        /// pins different numbers, ERROR_EXCEPTION being 6 there, so the two cannot be converted by
        /// casting.
        /// </summary>
        SUCESS_GATE_RET,
        ERROR_REQUEST_CANT_BEGIN,
        ERROR_NO_DATA,
        ERROR_EXCEPTION,
        ERROR_SYSTEM,
        ERROR_RUNTIME_ERROR,
        ERROR_SESSION_EXPIRED,
        ERROR_SERVER_BUSY,
        ERROR_ACCOUNT_BLOCKED,
        ERROR_ACCOUNT_MULTI_LOGIN,
        ERROR_EXTENSION_NOT_LOADED,
        ERROR_MEMCACHE,
        ERROR_MEMCACHED,
        ERROR_MYSQL,
        ERROR_MYSQLI,
        ERROR_PDO,
        ERROR_REDIS,
        ERROR_CURL,
        ERROR_SNS_INVALID_CONFIG,       /// 非法的SNS配置
        ERROR_SNS_INVALID_PARAM,        /// 非法的SNS参数
        ERROR_SNS_SESSION_EXPIRED,      /// 用户session过期
        ERROR_SNS_API_BAD_RETURN,       /// SNS API返回失败
        ERROR_SNS_API_FAIL,             /// SNS调用API错误
        ERROR_PLUGIN,
        ERROR_TRANS_LOG,
        ERROR_USER,                     /// 用户错误
        ERROR_USER_PARAMS_ERROR,        /// 用户参数错误
        ERROR_UNKNOW,
        ERROR_NO_RET,                   ///当没有返回信息时
        ERROR_GAME_BUY_ITEM_FIELD,      ///购买物品失败
        ERROR_GAME_UPGRADE_PROPERTY_COIN,   ///升级属性失败 金币不足
        ERROR_GAME_EXCHANGE_AVARTAR_EXIST,  ///兑换失败已有形象
        ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT,  ///兑换失败 物品不足
        ERROR_GAME_LIVE,                         ///体力不足
        ERROR_GAME_PLAY_GAME_FIELD,              ///开始游戏失败
        ERROR_GAME_UPGRADE_PROPERTY_LEVEL,       ///升级属性失败,级别错误
        ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR,   ///兑换失败 扣除物品失败
        ERROR_GAME_USE_AVARTAR_NOT_EXIST,        ///使用形象失败,没有该形象
        ERROR_GAME_BUY_AND_USE_ITEM_COIN,        ///自定购买失败,金币不足
        ERROR_GAME_BUY_ITEM_CAN_NOT_BUY,         ///购买物品失败,不能直接购
        ERROR_GAME_BUY_AND_USE_CAN_NOT,          ///购买并使用失败,不能购买并使用          
        ERROR_GAME_ITEM_NOT_EXIST,               ///BASE物品不存在 
        ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL,   ///属性级别不存在 
        ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN,    ///开始游戏所需要支付金币不足
        ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR,     ///购买体力,钻石不足
        ERROR_GAME_BUY_LIFE_IS_FULL,              ///体力值已满
        ERROR_GAME_BUY_COIN_NOT_EXIST,            ///购买金币,没有响应配置
        ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR,     ///购买金币,钻石不足
        ERROR_GAME_OVER_ADD_ITEM_FAIL,            ///游戏结束后加物品失败
        ERROR_GAME_RECIVE_ERROR_MAX,              ///接收体力次数已经用完.
        ERROR_GAME_LIFE_HAD_SEND,                 ///请稍后再赠送体力.
        ERROR_GAME_LIFE_HAD_RECIVE,               ///今天已经接受该好友赠送体力.
        ERROR_ORDER_CHECK_NOT_EXIST,              ///订单不存在
        ERROR_ORDER_CHECK_NOT_RECIVE,             ///订单未处理
        ERROR_ORDER_CHECK_FAIL,                   ///订单失败
        
    }
    /// <summary>
    /// 成就类别
    /// </summary>
    public enum ACHIEVEMENT_TYPE
    {
        /// <summary>
        /// Implicit values 0 to 5; ACHIEVE_LOGIN_COUNT is the default.
        /// </summary>
        ACHIEVE_LOGIN_COUNT,                        //新手上路
        ACHIEVE_GAMECOIN_COUNT,                     //攒钱小能手
        ACHIEVE_BESTRECORD,                             //玩的滚瓜烂熟
        ACHIEVE_FRIEND_NUM,                         //结交一个朋友
        ACHIEVE_EXCEED_FRIEND_NUM,                  //比朋友们高一筹
        ACHIEVE_EXCEED_FRIEND_NUM_IN_ONE_MISSION,   //在通关中边跑边跳

    }
    /// <summary>
    /// 操作返回
    /// </summary>
    public enum HANDLE_STATE
    {
        /// <summary>
        /// Outcomes are grouped by result, not by operation, so a failure is not a fixed step from
        /// its success: ADD_PROP_SUCESS is 4 and ADD_PROP_FAILED 8, while UPDATE_PROP_SUCESS is 25
        /// and UPDATE_PROP_FAILED 26.
        /// </summary>
        LOGIN_SUCESS,
        LOGIN_ID_NOT_FOUND,
        LOGIN_PW_WRONG,
        ADD_STAR_POINT_SUCESS,
        ADD_PROP_SUCESS,
        ADD_FRIEND_SUCESS,
        ADD_APEARANCE_SUCESS,
        
        ADD_STAR_POINT_FAILED,
        ADD_PROP_FAILED,
        ADD_FRIEND_FAILED,
        ADD_APEARANCE_FAILED,
        
        DELETE_MESSAGE_SUCESS,
        DELETE_APEARANCE_SUCESS,
        DELETE_FRIEND_SUCESS,
        DELETE_PROP_SUCESS,

        DELETE_MESSAGE_FAILED,
        DELETE_APEARANCE_FAILED,
        DELETE_FRIEND_FAILED,
        DELETE_PROP_FAILED,
        
        CHANGE_GAME_POINT_SUCESS,
        CHANGE_MY_APEARANCE_SUCESS,
        CHANGE_POWER_POINT_SUCESS,
        
        CHANGE_GAME_POINT_FAILED,
        CHANGE_MY_APEARANCE_FAILED,
        CHANGE_POWER_POINT_FAILED,
        
        UPDATE_PROP_SUCESS,
        UPDATE_PROP_FAILED,
        SEND_MESSAGE_SUCESS,
        SEND_MESSAGE_FAILED
    };
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ERROR_TYPE{
        /// <summary>
        /// ERROR_SUCESS is 0, so an unset ERROR_TYPE reads as success.
        /// </summary>
        ERROR_SUCESS,
        ERROR_NONETCONNECT
    };
}
