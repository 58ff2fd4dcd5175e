// UI可见状态
public enum UIMainSubStatus
{
    /// <summary>
    /// Members have no explicit values, so None is 0 and each later member is one higher; inserting
    /// a member renumbers every member after it.
    /// </summary>
    None,					// 地图场景
    Mission,				// 任务面板
    Ready,					// 排名界面
    Setting,				// 设置界面
    Shop,					// 能力界面
    Message,				// 消息界面
    DiamondShop,			// 钻石购买界面
    CoinShop,				// 海螺购买界面
    CreamShop,				// 雪碧购买界面
    PersonalInfo,			// 动态界面
    AvartarInfo,			// 动态界面
    GetEnergyFromFrd,		// 复活界面
    Help,					// 帮助界面
    Propaganda,				// 宣传页
    DaylyFever,
    NearBy,
    Friends,
}
