/*
 * Holds process-wide player state in static members: login streak rewards, user identity strings,
 * server time, and sound, music and sensitivity settings. The settings load lazily from
 * PlayerPrefs on first read, using -1 to mark "not loaded yet". Every setter writes straight back
 * to PlayerPrefs. The platform ID is created once, stored, and reused on later runs.
 */
using System;
using UnityEngine;

public class PlayerSetting
{
	/// <summary>
	/// Coins for login days 1 to 7; any streak outside that range pays the last entry.
	/// </summary>
	static int[] m_rewardCoins = { 500,800,1200,1800,2500,3500,5000};
	
	/// <summary>
    /// 是否是新手
    /// </summary>
    public static bool IsGuide = false;

    public static bool IsGetDaylyPrize = false;

    /// <summary>
    /// 连续登陆次数
    /// </summary>
    public static int LoginTimes = 0;

    /// <summary>
    /// 获取每日可得的登陆奖励
    /// </summary>
    public static int RewardCoin
    {
        get
        {
            // For example, LoginTimes 3 gives 1200, and both 0 and 9 give 5000.
            if (LoginTimes <= 7 && LoginTimes >= 1)
                return m_rewardCoins[LoginTimes - 1];
            return m_rewardCoins[6];
        }
    }

    /// <summary>
    /// Applies the same table rule to any given day instead of the current streak.
    /// </summary>
    public static int GetTheDayReward(int day)
    {
        if (day <= 7 && day >= 1)
            return m_rewardCoins[day - 1];
        return m_rewardCoins[6];
    }

    /// <summary>
    /// 用户的游戏KEY
    /// </summary>
    public static string UserKey = string.Empty;

    /// <summary>
    /// 玩家的Sns账号的个人页面（可以把这个URL放到XMLHttpRequest中进行访问，可以获得该账户个人页面的信息）
    /// </summary>
    public static string UserURL = string.Empty;

    /// <summary>
    /// 玩家在游戏里的名字
    /// </summary>
    public static string UserNickName = string.Empty;
    

    public static string GameID = string.Empty;

	/// <summary>
	/// 服务器端时间戳
	/// </summary>
	public static int ServerTime = 0; 
    /// <summary>
    /// 平台ID
    /// </summary>
    static string m_platformID = string.Empty;

    public static string PlatformID
    {
        get
        {
            // Cached after the first read, so PlayerPrefs is consulted at most once per run.
            if (m_platformID == string.Empty)
            {
                if (PlayerPrefs.HasKey("IDKey"))
                {
                    m_platformID = PlayerPrefs.GetString("IDKey");
                }
                else
                {
                    // Integer Random.Range excludes its upper bound, so the ID falls between 1 and
                    // 99999998; "D8" pads it to eight digits, turning 42 into "00000042".
                    m_platformID = UnityEngine.Random.Range(1, 99999999).ToString("D8");
                    PlayerPrefs.SetString("IDKey", m_platformID);
                }
            }
            return m_platformID;
        }
    }

    // 游戏版本
    public static string Version = "1.0";

    /// <summary>
    /// 游戏音效设置
    /// </summary>
    static int m_isSound = -1;
    public static bool IsSound
    {
        get
        {
            // When no value is stored, sound defaults to on, and only a stored 1 counts as on.
            if (m_isSound == -1)
            {
                m_isSound = 1;
                if (PlayerPrefs.HasKey("IsSound"))
                {
                    m_isSound = PlayerPrefs.GetInt("IsSound");
                }
            }
            return m_isSound == 1;
        }
        set
        {
            // The setter updates the cache and PlayerPrefs together, so a later read never reloads
            // an older value.
            m_isSound = value ? 1 : 0;
            PlayerPrefs.SetInt("IsSound", m_isSound);
        }
    }

    /// <summary>
    /// 游戏音乐设置
    /// </summary>
    static int m_isMusic = -1;
    public static bool IsMusic
    {
        get
        {
            if (m_isMusic == -1)
            {
                m_isMusic = 1;
                if (PlayerPrefs.HasKey("IsMusic"))
                {
                    m_isMusic = PlayerPrefs.GetInt("IsMusic");
                }
            }
            return m_isMusic == 1;
        }
        set
        {
            m_isMusic = value ? 1 : 0;
            PlayerPrefs.SetInt("IsMusic", m_isMusic);
            // Raised after saving, so listeners that read IsMusic see the new value.
            NotifyManager.RaiseEvent(NotifyEventTypes.MusicChange.ToString(), null);
        }
    }

    /// <summary>
    /// 游戏摇晃接口灵敏度设置
    /// </summary>
    static float m_sensitivity = -1;
    public static float Sensitivity
    {
        get
        {
            // The default sensitivity is 1.0 when nothing is stored.
            if (m_sensitivity == -1)
            {
                m_sensitivity = 1.0f;
                if (PlayerPrefs.HasKey("Sensitivity"))
                {
                    m_sensitivity = PlayerPrefs.GetFloat("Sensitivity");
                }
            }
            return m_sensitivity;
        }
        set
        {
            m_sensitivity = value;
            PlayerPrefs.SetFloat("Sensitivity", m_sensitivity);
        }
    }

}
