/// <summary>
/// Assigns a fixed integer to each notice that input, gameplay, interface and server-action code
/// send one another, grouped by numeric range: 0 for clearing, 51–55 for player input, 101–168 for
/// gameplay, 201–230 for interface changes, 251–304 for server actions and their results, and
/// 350–355 for the remaining work and animation notices. Every member has an explicit value, so
/// adding or reordering members leaves existing numbers unchanged, while editing a number changes
/// what any stored or compared integer means. Values between the groups, such as 56–100, are
/// unassigned.
/// </summary>
public enum NotifyEventTypes {
	// 清掉事件
	CleanEvent = 0,

    // 操作事件
	OperatePressDown = 51,
	/// <summary>
	/// The three press values are consecutive, 51 to 53, so a range check from OperatePressDown to
	/// OperatePressUp covers exactly these three and no tilt or boost input.
	/// </summary>
	OperatePress = 52,
	OperatePressUp = 53,
    OperateTilt = 54,               //设备倾斜
    OperateBoost = 55,               //设备活动
    

    // 游戏事件
    EventHitPhyItem				= 101,	//碰撞物理物体
    EventBrkLine				= 102,	//打破分割线
    EventExitPhyItem			= 103,	//脱离物理物体
    EventHitItem				= 104,	//吃到道具	
    EventItemGet				= 105,	//得到道具
    EventItemWarn				= 106,	//道具不可用警告 
    EventItemLose				= 107,	//失去道具
    EventScoreGet				= 108,	//获得贝壳
    EventGetHurt				= 109,	//受伤			
    EventSeeDeath				= 110,	
    EventDying					= 111, // 海豚濒死的事件
    EventStruggle				= 112,	
    EventRescue					= 113,	
    EventUseShiled				= 114,	//使用挡箭牌				
    EventUseHighJump			= 115,	//使用神力靴			
    EventDropBegin				= 116,	//海豚呈掉落状态				
    EventMeldaraPosChange			= 117,	//Lucas位置修改				
    EventMakePetInvisiable		= 118,	//宠物阳光下隐身				
    EventMakepetVisiable		= 119,	//宠物阳光下出现				
    EventPrepareTheme			= 120,	//准备切换场景				
    EventChangeTheme			= 121,	//切换场景				
    EventChangeThemeOK			= 122,	//切换场景完成				
    EventRankChange				= 123,	//距离改变				
    EventBonusFull				= 124,	//奖励全			
    /// <summary>
    /// The four Fever values run 125 to 128 in enter, in, exit, out order; only these explicit
    /// numbers fix that order, so a comparison such as value &gt;= EventFeverEnter &amp;&amp; value
    /// &lt;= EventFeverOut takes in all four.
    /// </summary>
    EventFeverEnter				= 125,	//Fever时间进入				
    EventFeverIn				= 126,	//Fever时间中				
    EventFeverExit				= 127,	//Fever时间退出				
    EventFeverOut				= 128,	//Fever时间结束				
    EventAchiOk					= 129,	//成就完成				
    EventAchiCollect			= 130,	//领取成就				
    EventUsePet					= 131,	//使用宠物			
	EventBuyAvatar				= 132,	//购买装扮
	EventShowWarning			= 133,	//显示警告
	EventHideWarning			= 134,	//隐藏警告
	EventWarningUnavailable		= 135,	//警告不可用
	EventWarningAvailable		= 136,	//警告可用
	EventEndRescue				= 137,	//救援完成
    /// <summary>
    /// RescueEnd (138) is a different value from EventEndRescue (137), EventRescue (113),
    /// RoleRescue (153) and ActionRescue (303), so a handler that matches one of them is never
    /// reached by the others.
    /// </summary>
    RescueEnd                   = 138,
    EventJumpOver               = 139,
    RestorationMovement         = 140,

    /// <summary>
    /// After 141 the numbering jumps to 151, leaving 142–150 unassigned inside the gameplay group.
    /// </summary>
    EventFreshBuyItemButton     = 141,

    ChargeOver                  = 151, //充值结束就给一个结果通知
    ShowReward                  = 152, // 通知显示圣诞节奖励
    RoleRescue                  = 153, // 角色从海面上被救上来
    GameContinue                = 154, // 继续游戏
    GameOver                    = 155, // 游戏结束
    GuideOver                   = 156, // 简易教学结束
    GameStart                   = 157,	//游戏开始
    GameLoad                    = 158, // 加载游戏
    LevelArrive                 = 159,	//关卡达成
    CoinCollect                 = 160,	//贝壳收集
    RedRecketStopFly            = 161,	//红拍子停止飞
    RoleChange                  = 162, // 切换角色
    MusicChange                 = 163, // 切换音乐
    SceneInit                   = 164, // 进入新场景初始化
    ShowLogo                    = 165, //强制提示 显示
    HideLogo                    = 166, //强制提示 隐藏
    ShowResult                  = 167,	//显示结算
    RoleDying                   = 168, // 角色开始死亡

    // UI事件
    UICutoverPanel					= 201,	// 界面切换
    UIDialogShow					= 202,	// 对话
    UIAchievementShow				= 203,	// 成就
    UISetCutDownTime				= 204,	// 设置倒计时时间
    UIInit							= 205,	// 界面初始化
    UIErrorPopRetType				= 206,	// 错误弹出提示信息
    UIUpdateCurrentPanel			= 207,	// 更新当前主菜单
    UIJumpToChargePanel			    = 208,	// 跳转至充值面板
    UIMenuToAchiment                = 209,	// 主菜单到成就菜单的跳转
    UICreateRank                    = 210,	// 构造拍子界面 延迟处理比较快-================================
    UIShowHelpPlane                 = 211,	// 显示帮助界面 
    UIHideHelpPlane                 = 212,	// 隐藏帮助界面
    UICreateFriendView              = 213,	// 构造朋友列表界面
    PushAchievement                 = 214,	// 增加成就事件
    
    UIChangeState                   = 215,	// 更改主动状态
    UIEnergyTimeClick               = 216,	// 显示体力增加倒计时
    UINoticeEvent                   = 217,
    UINoticePopOut                  = 218,
    UIOpenGuiders                   = 219,
    UICloseGuiders                  = 220,
    UITipsPopEvent                  = 221,
    UIWelcomeClick                  = 222,  // 加载欢迎界面
    UIMainViewEnable                = 223,  // 主界面显示
    UIDiamondViewBuyDiamond         = 224,  // 购买金币页面，购买金币
    UIDiamondViewBuyEnergy          = 225,  // 购买金币页面，购买体力

    UIFriendSendTimeCountting       = 226,   //刷新朋友页面，减少计时！
    UIChangeBetweenRankReady        = 227,   //由开始页面切换到排位
    UIRankReadySwitch               = 228,   //排位按钮，""
    UITipsDown                      = 229,
    UIMainChange                    = 230,
    



    // action
    ActionLogin						= 251,	//登陆服务器
    ActionClockStart                = 252,	//小时闹钟开始
    ActionGetServerTime             = 253,	//得到服务器时间
    ActionChargeStar                = 254,	//充值星星 
    ActionBuyLife                   = 255,	//购买生命 
    ActionBuyCoin                   = 256,	//购买硬币 
    ActionBuyCream                  = 257,	//购买雪碧 
    ActionCheckOrder                = 258,	//查询订单 
    ActionGameReady                 = 259,	//游戏开始 
    ActionRecieveAchievementGift    = 260,	//领取特殊成就奖励
    ActionCompleteAchievement       = 261,	//完成成就
    ActionExchangeAvatar            = 262,	//兑换道具
    ActionUseAvatar                 = 263,	//使用形象
    ActionClearMsg                  = 264,	//清除信息 
    ActionUseDragonFly              = 265,	//使用蜻蜓 
    ActionUpdateProperty            = 266,	//更新属性
    ActionSendMsg                   = 267,	//发送信息
    ActionBuyAvatar                 = 268,	//购买形象
    ActionGameOver                  = 269,	//游戏完成 
    ActionBuyItem                   = 270,	//购买道具 
    ActionRecieveMsg                = 271,	//收取信息 
    ActionSendLife                  = 272,	//发送生命 
    ActionLoadRecieveLifeList       = 273,	//接受获取生命列表
    ActionRecieveLife               = 274,	//接受生命
    ActionLoadIHaveSendPlayerList   = 275,	//获取获取生命列表
    ActionLoginGateServer           = 276,	//登陆内网服务器
    ActionGetGateServerFriendList   = 277,	//获取朋友数据
    ActionGetGateServerWorldRankList= 278,	//获取世界排名数据
    ActionSubmitScore               = 279,	//提交分数
    ActionSkillUpgrade              = 280,	//技能提升
    ActionLoadNetLogInDataOver      = 281,	//数据更新
    ActionPicLoadOK                 = 282,	//图片资源更新
    ActionCheckVersionOK            = 283,	//版本校对
    ActionPetLevelUp                = 284,	//宠物升级
    
    /// <summary>
    /// ActionBuyCreamSucess (285), ActionRMBPayComplete (304) and ChargeOver (151) are three
    /// separate values, so code waiting on one payment result does not see the other two.
    /// </summary>
    ActionBuyCreamSucess			= 285,	//充值成功
    ActionGetAPet					= 286,	//获取精灵
    ActionGetChallengeTask			= 287,	//获取挑战任务
    ActionGetChallengeTaskPrize		= 288,
    ActionGetEnergy					= 289,
    ActionSendLifeByAsk				= 290,
    ActionDeleteMail				= 291,
    ActionGetRequestListOK			= 292,	//获取挑战任务物品ui
    ActionAskEnergyOK				= 293,
    ActionUpdateMailCount			= 294,
    ActionLoginIAroundSucess		= 295,
    ActionGetIAroundUserDetailSucess= 296,
    ActionGetIAroundFriendSucess	= 297,
    ActionGetNearbySucess			= 298,
    ActionItemEnd                   = 299,
    ActionGetNearTopUserListSucess  = 300,
    ActionInviteUserSucess          = 301,
    ActionCancelRescue              = 302,	//取消救援
    ActionRescue                    = 303, // 开始救援
    ActionRMBPayComplete            = 304, // 人民币充值成功


    // RET多线程
    RETWorkInvoke                   = 350,
    ActionSettleOver                = 351,// 结算结束通知RankLoading

    RankViewLifeRefresh               = 352,  // 返回游戏时，若没有够的体力，则向服务器查询一次

    FirstJumpInGame                 = 353, //  第一次跳入游戏

    // 游戏动画

    PlayAnimation                   = 354, // 播放动画

    /// <summary>
    /// StopAnimation at 355 is the highest value in the enum, so any table indexed by these values
    /// needs at least 356 entries.
    /// </summary>
    StopAnimation                   = 355, // 停止动画
}
