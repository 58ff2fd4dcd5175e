/*
 * Maps the integer result codes a server reply carries onto RET_TYPE values and turns those values
 * into readable text. ErrorType names each code: negative values for server state and timeout, 0
 * for success, 100 to 120 for system faults, 901 and 1000 upward for game rules, and 2001 to 2003
 * for order checks. CheckRetType converts a raw code to its RET_TYPE by exact comparison. The
 * Message extension then reads a DescriptionAttribute on that enum member, falling back to the
 * member's name.
 */
using System;
using System.ComponentModel;

public static class Extensions
{
    /// <summary>
    /// Looks up the RET_TYPE member by name through reflection and returns its description text, or
    /// the plain name when the member has none.
    /// </summary>
    public static string Message(this RET_TYPE type)
    {
        // Fallback result when no matching DescriptionAttribute is found.
        string name = type.ToString();
        // GetMembers returns the public members, which include each named enum constant, so a name
        // match finds the constant's field.
        var items = typeof(RET_TYPE).GetMembers();

        foreach (System.Reflection.MemberInfo mmeber in items)
        {
            // A value that is not a named constant, such as a cast integer, prints as digits,
            // matches no member and is returned as those digits.
            if (mmeber.Name == type.ToString())
            {
                foreach (Attribute att in Attribute.GetCustomAttributes(mmeber))
                {
                    // Exact type comparison, so an attribute subclassing DescriptionAttribute is
                    // not used.
                    if (att.GetType() == typeof(DescriptionAttribute))
                    {
                        name = ((DescriptionAttribute)att).Description;
                        // Only the first DescriptionAttribute on the member is used.
                        break;
                    }
                }
            }
        }

        return name;
    }
}

/// <summary>
/// Result codes compared against a server reply's return value. Every code is distinct, so the
/// order in which they are declared or checked never changes a result.
/// </summary>
public static class ErrorType
{
    //=====================
    //服务器状态错误
    //========================
    //挂起
    public const int SUSPEND = -2;

    //=====================
    //超时时系统
    //========================
    //超时系统
    public const int TIME_OUT = -10;

    //成功处理返回
    public const int SUCESS_RET = 0;

    //=====================
    //系统错误
    //========================
    public const int ERROR_SYSTEM = 100;

    //运行时错误
    public const int ERROR_RUNTIME_ERROR = 101;

    //用户登录过期
    public const int ERROR_SESSION_EXPIRED = 102;

    //服务器繁忙
    public const int ERROR_SERVER_BUSY = 103;

    //用户登录操作太频繁
    public const int ERROR_ACCOUNT_BLOCKED = 104;

    //用户同时登录
    public const int ERROR_ACCOUNT_MULTI_LOGIN = 105;

    //函数库加载失败
    public const int ERROR_EXTENSION_NOT_LOADED = 106;

    //缓存出错
    public const int ERROR_MEMCACHE = 107;

    //memcached出错
    public const int ERROR_MEMCACHED = 108;

    //mysql出错
    public const int ERROR_MYSQL = 109;

    //mysqli出错
    public const int ERROR_MYSQLI = 110;

    //pdo出错
    public const int ERROR_PDO = 111;

    //redis出错
    public const int ERROR_REDIS = 112;

    //Curl错误
    public const int ERROR_CURL = 113;

    //配置出错
    public const int ERROR_SNS_INVALID_CONFIG = 114;

    //配置参数错误
    public const int ERROR_SNS_INVALID_PARAM = 115;

    //第三方平台SessionKey过期错误
    public const int ERROR_SNS_SESSION_EXPIRED = 116;

    //第三方平台返回值错误
    public const int ERROR_SNS_API_BAD_RETURN = 117;

    //第三方平台api请求失败
    public const int ERROR_SNS_API_FAIL = 118;

    //插件系统
    public const int ERROR_PLUGIN = 119;

    //交易日志
    public const int ERROR_TRANS_LOG = 120;

    //----------------------业务错误----------------------

    //基本错误
    public const int ERROR_USER = 1000;
    /// <summary>
    /// Codes 1001 to 1012 follow ERROR_USER in sequence, and CheckRetType maps each of them to the
    /// RET_TYPE member of the same name.
    /// </summary>
    public const int ERROR_GAME_LIVE = 1001;
    public const int ERROR_GAME_PLAY_GAME_FIELD = 1002;
    public const int ERROR_GAME_BUY_ITEM_FIELD = 1003;
    public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL = 1004;
    public const int ERROR_GAME_UPGRADE_PROPERTY_COIN = 1005;
    public const int ERROR_GAME_EXCHANGE_AVARTAR_EXIST = 1006;
    public const int ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT = 1007;
    public const int ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR = 1008;
    public const int ERROR_GAME_USE_AVARTAR_NOT_EXIST = 1009;
    public const int ERROR_GAME_BUY_AND_USE_ITEM_COIN = 1010;
    public const int ERROR_GAME_BUY_ITEM_CAN_NOT_BUY = 1011;
    public const int ERROR_GAME_BUY_AND_USE_CAN_NOT = 1012;

    //用户输入参数错误
    public const int ERROR_USER_PARAMS_ERROR = 901;

    /// <summary>
    /// Numbering picks up at 1013 after the 901 entry, continuing the game codes.
    /// </summary>
    public const int ERROR_GAME_ITEM_NOT_EXIST = 1013;
    public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL = 1014;
    public const int ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 1015;
    public const int ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR = 1016;
    public const int ERROR_GAME_BUY_LIFE_IS_FULL = 1017;
    public const int ERROR_GAME_BUY_COIN_NOT_EXIST = 1018;
    public const int ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR = 1019;
    public const int ERROR_GAME_OVER_ADD_ITEM_FAIL = 1020;
    public const int ERROR_GAME_RECIVE_ERROR_MAX = 1021;
    public const int ERROR_GAME_LIFE_HAD_SEND = 1022;
    public const int ERROR_GAME_LIFE_HAD_RECIVE = 1023;

    //----------------------下单处理错误----------------------

    public const int ERROR_ORDER_CHECK_NOT_EXIST = 2001;
    /// <summary>
    /// The order-check codes 2001 to 2003 are declared between the game codes, which resume at 1026
    /// just below.
    /// </summary>
    public const int ERROR_ORDER_CHECK_NOT_RECIVE = 2002;
    public const int ERROR_ORDER_CHECK_FAIL = 2003;
    public const int ERROR_GAME_CANNOT_RECEIVE_LIFE = 1026;
    public const int ERROR_GAME_RECEIVE_LIFE_0_IS_FULL = 1027;
    public const int ERROR_GAME_RECEIVE_LIFE_2_IS_FULL = 1028;
    public const int ERROR_GAME_PRESENT_LIFE_IS_FULL = 1029;

    /// <summary>
    /// A chain of equality tests that returns on the first match. For example, 103 gives
    /// ERROR_SERVER_BUSY and 1027 gives ERROR_GAME_RECEIVE_LIFE_0_IS_FULL.
    /// </summary>
    public static RET_TYPE CheckRetType(int ret)
    {
        // System codes 100 to 120 are checked in name order, not numeric order, which is harmless
        // since each test is exact.
        if (ret == ERROR_ACCOUNT_BLOCKED)
            return RET_TYPE.ERROR_ACCOUNT_BLOCKED;
        if (ret == ERROR_ACCOUNT_MULTI_LOGIN)
            return RET_TYPE.ERROR_ACCOUNT_MULTI_LOGIN;
        if (ret == ERROR_CURL)
            return RET_TYPE.ERROR_CURL;
        if (ret == ERROR_EXTENSION_NOT_LOADED)
            return RET_TYPE.ERROR_EXTENSION_NOT_LOADED;
        if (ret == ERROR_MEMCACHE)
            return RET_TYPE.ERROR_MEMCACHE;
        if (ret == ERROR_MEMCACHED)
            return RET_TYPE.ERROR_MEMCACHED;
        if (ret == ERROR_MYSQL)
            return RET_TYPE.ERROR_MYSQL;
        if (ret == ERROR_MYSQLI)
            return RET_TYPE.ERROR_MYSQLI;
        if (ret == ERROR_PDO)
            return RET_TYPE.ERROR_PDO;
        if (ret == ERROR_PLUGIN)
            return RET_TYPE.ERROR_PLUGIN;
        if (ret == ERROR_REDIS)
            return RET_TYPE.ERROR_REDIS;
        if (ret == ERROR_RUNTIME_ERROR)
            return RET_TYPE.ERROR_RUNTIME_ERROR;
        if (ret == ERROR_SERVER_BUSY)
            return RET_TYPE.ERROR_SERVER_BUSY;
        if (ret == ERROR_SESSION_EXPIRED)
            return RET_TYPE.ERROR_SESSION_EXPIRED;
        if (ret == ERROR_SNS_API_BAD_RETURN)
            return RET_TYPE.ERROR_SNS_API_BAD_RETURN;
        if (ret == ERROR_SNS_API_FAIL)
            return RET_TYPE.ERROR_SNS_API_FAIL;
        if (ret == ERROR_SNS_INVALID_CONFIG)
            return RET_TYPE.ERROR_SNS_INVALID_CONFIG;
        if (ret == ERROR_SNS_INVALID_PARAM)
            return RET_TYPE.ERROR_SNS_INVALID_PARAM;
        if (ret == ERROR_SNS_SESSION_EXPIRED)
            return RET_TYPE.ERROR_SNS_SESSION_EXPIRED;
        if (ret == ERROR_SYSTEM)
            return RET_TYPE.ERROR_SYSTEM;
        if (ret == ERROR_TRANS_LOG)
            return RET_TYPE.ERROR_TRANS_LOG;
        // Game-rule codes from 1000 upward start here.
        if (ret == ERROR_USER)
            return RET_TYPE.ERROR_USER;
        if (ret == ERROR_GAME_LIVE)
            return RET_TYPE.ERROR_GAME_LIVE;
        if (ret == ERROR_GAME_PLAY_GAME_FIELD)
            return RET_TYPE.ERROR_GAME_PLAY_GAME_FIELD;
        if (ret == ERROR_GAME_BUY_ITEM_FIELD)
            return RET_TYPE.ERROR_GAME_BUY_ITEM_FIELD;
        if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL)
            return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL;
        if (ret == ERROR_GAME_UPGRADE_PROPERTY_COIN)
            return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_COIN;
        if (ret == ERROR_GAME_EXCHANGE_AVARTAR_EXIST)
            return RET_TYPE.ERROR_GAME_EXCHANGE_AVARTAR_EXIST;
        if (ret == ERROR_GAME_USE_AVARTAR_NOT_EXIST)
            return RET_TYPE.ERROR_GAME_USE_AVARTAR_NOT_EXIST;
        if (ret == ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT)
            return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT;
        if (ret == ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR)
            return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR;
        if (ret == ERROR_GAME_BUY_AND_USE_ITEM_COIN)
            return RET_TYPE.ERROR_GAME_BUY_AND_USE_ITEM_COIN;
        if (ret == ERROR_GAME_BUY_ITEM_CAN_NOT_BUY)
            return RET_TYPE.ERROR_GAME_BUY_ITEM_CAN_NOT_BUY;
        if (ret == ERROR_GAME_BUY_AND_USE_CAN_NOT)
            return RET_TYPE.ERROR_GAME_BUY_AND_USE_CAN_NOT;
        // The 901 check sits among the game codes, matching its place in the declarations.
        if (ret == ERROR_USER_PARAMS_ERROR)
            return RET_TYPE.ERROR_USER_PARAMS_ERROR;
        if (ret == ERROR_GAME_ITEM_NOT_EXIST)
            return RET_TYPE.ERROR_GAME_ITEM_NOT_EXIST;
        if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL)
            return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL;
        if (ret == ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
            return RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN;
        if (ret == ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR)
            return RET_TYPE.ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR;
        if (ret == ERROR_GAME_BUY_LIFE_IS_FULL)
            return RET_TYPE.ERROR_GAME_BUY_LIFE_IS_FULL;
        if (ret == ERROR_GAME_BUY_COIN_NOT_EXIST)
            return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_EXIST;
        if (ret == ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR)
            return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR;
        if (ret == ERROR_GAME_OVER_ADD_ITEM_FAIL)
            return RET_TYPE.ERROR_GAME_OVER_ADD_ITEM_FAIL;
        if (ret == ERROR_GAME_RECIVE_ERROR_MAX)
            return RET_TYPE.ERROR_GAME_RECIVE_ERROR_MAX;
        if (ret == ERROR_GAME_LIFE_HAD_SEND)
            return RET_TYPE.ERROR_GAME_LIFE_HAD_SEND;
        if (ret == ERROR_GAME_LIFE_HAD_RECIVE)
            return RET_TYPE.ERROR_GAME_LIFE_HAD_RECIVE;
        if (ret == ERROR_ORDER_CHECK_NOT_EXIST)
            return RET_TYPE.ERROR_ORDER_CHECK_NOT_EXIST;
        if (ret == ERROR_ORDER_CHECK_NOT_RECIVE)
            return RET_TYPE.ERROR_ORDER_CHECK_NOT_RECIVE;
        if (ret == ERROR_ORDER_CHECK_FAIL)
            return RET_TYPE.ERROR_ORDER_CHECK_FAIL;
        // The timeout code maps to an enum member whose name differs from the constant's name.
        if (ret == TIME_OUT)
            return RET_TYPE.ERROR_TIME_OUT;
        if (ret == ERROR_GAME_CANNOT_RECEIVE_LIFE)
            return RET_TYPE.ERROR_GAME_CANNOT_RECEIVE_LIFE;
        if (ret == ERROR_GAME_RECEIVE_LIFE_0_IS_FULL)
            return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_0_IS_FULL;
        if (ret == ERROR_GAME_RECEIVE_LIFE_2_IS_FULL)
            return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_2_IS_FULL;
        if (ret == ERROR_GAME_PRESENT_LIFE_IS_FULL)
            return RET_TYPE.ERROR_GAME_PRESENT_LIFE_IS_FULL;

        // Any code without a branch, SUCESS_RET and SUSPEND included, ends here, so an input of 0
        // or 999 yields ERROR_UNKNOW.
        return RET_TYPE.ERROR_UNKNOW;
    }
}
