/*
 * Typed payloads that derive from NotifyArgs and travel with notification events. Most of them
 * only carry fields. MessageAgrs adds a notice state shared by the pop-up, payment and toast
 * arguments that derive from it.
 */
using System;

public class OperateTiltArgs : NotifyArgs
{
    public float Value;
}

public class PhyItemArgs : NotifyArgs
{
    public PhyItemView TargetView;
}

public class ItemArgs : NotifyArgs
{
    public ItemView TargetView;
}

public class ItemGetWarnLoseArgs : NotifyArgs
{
    public ItemTypes Type;
}

public class BoostArgs : NotifyArgs
{
    public int BoostID;
}

public class MeldaraPosChangeArgs : NotifyArgs
{
    public int MeldaraPos;
}
public class AchiArgs : NotifyArgs
{
    public AchiData Achi;
}

public class ActionClockArgs : NotifyArgs
{
    public int TimeCurrent;
    public int TimeLastNotFull;
}

public class EventWarningArgs : NotifyArgs
{
    public int PosX;
}

public class UsedItemArgs : NotifyArgs
{
    public int ItemID;
    /// <summary>
    /// Both flags start false, so a sender must set them explicitly to show or enable the item.
    /// </summary>
    public bool Visiable =  false;
    public bool enable = false;
    public string springName;
    public string ItemCount;
}

public class EventThemeArgs : NotifyArgs
{
    public UnityEngine.Vector3 Pos;
}

public class EventMailCountArgs : NotifyArgs
{
    public int mailCount;
}

public class PicLoadOKArgs : NotifyArgs
{
    public UIAtlas Atlas;
    public string Name;
}

public class NumChangeArgs : NotifyArgs
{
    public int Num;
}

public class UIChangeStateArgs : NotifyArgs
{
    /// <summary>
    /// One argument type serves every UI switch, so the receiver reads only the members that suit
    /// the target state, and the others may stay unset.
    /// </summary>
    public UIStatus UIState;
    public UIMainSubStatus SubUIState;
    public UIGameOverSubStatus UIGameOverSubStatu;
    public ShopStatus ShopStatus;
    public FriendData FriendData;
    public AvatarData AvatarData;
    public HelpType HelpViewType;
    public ShopPetStatus PetViewStatus;
    public PropagandaType PropagandaViewType;
    /// <summary>
    /// Starts false, like the flags in UsedItemArgs.
    /// </summary>
    public bool IsToReady = false;
    public FromPage fromPage;
}

public class RMBPayCompleteArgs : NotifyArgs
{
    public string code;
    public string msg;
}

public class UIEnergyCountClickArgs : NotifyArgs
{
    public int Time;
}

public class RankChangeArgs : NotifyArgs
{
    public int CurrentRank;
    public FriendData FriendData;
    public FriendData MyData;
}

public class UINoticeArgs : NotifyArgs
{
    public NoticeType theType;
}

/// <summary>
/// The base for pop-up style arguments, so a handler can read NoticeState from any of them.
/// </summary>
public class MessageAgrs : NotifyArgs
{
    public UINoticeStatus NoticeState;
}

/// <summary>
/// Pairs notice text and an optional pet with the handlers for the OK and Cancel buttons.
/// </summary>
public class UINoticePopOutArgs : MessageAgrs
{
    public string NoticeTitleText;
    public string NoticeText;
	public PetData ThePetData;
    public OKButton MyOKButton;
    public CancelButton MyCancelButton;
}

public class RMBPayPopOutArgs : MessageAgrs
{
    public string NoticeTitleText;
    public string NoticeText;
    public string Price;
    public string PayID;
    public OKButton MyOKButton;
    public CancelButton MyCancelButton;
}

public class ToastArgs : MessageAgrs
{
    public string SpringName;
    public string ContentText;
}

public class UITipsPopArgs : NotifyArgs
{
    public string Text;
}

public class ReturnRetErrorEventArgs : NotifyArgs
{
    /// <summary>
    /// Exposed as auto-properties, whereas the other argument classes use public fields.
    /// </summary>
    public RET_TYPE RetType { get; set; }
    public string ItemID { get; set; }
}

public class PlayAnimationEventArgs : NotifyArgs
{
    public Animation_Type AnimationType;
}

public class SettleOverEventArgs : NotifyArgs
{
    public string Score;
    public string Coin;
    public string Exp;
    public string Level;
    public int TaskRewardCoinNum;
    /// <summary>
    /// Typed as float even though the name reads as a yes-or-no flag.
    /// </summary>
    public float IsCoinDouble;
    public float IsExpDouble;
    public float LVUpPercent;
    public bool NewRecordLevel;
    public bool NewRecordScore;
}

public class SDKReturnEventArgs : NotifyArgs
{
    public string JsonResult;
}

public class PetLevelUpEventArgs : NotifyArgs
{
    public PetData ThePetData;
}

public class GetAPetEventArgs : NotifyArgs
{
	public PetData ThePetData;
}
