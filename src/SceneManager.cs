/*
 * Static hub for UI navigation, popups and boost selection. Each UIChange method builds a
 * UIChangeStateArgs, raises it through NotifyManager and mirrors the new state in static fields.
 * Help, Shop and non-Ready main-view changes also push a copy of CurrentPage onto FromPageStack,
 * so Back can pop it and replay it. The notice, toast and guide helpers raise popup events in the
 * same way. SelectAnItem keeps up to three boost IDs in SelectedItem, packed toward the front,
 * while CheckPrice and GetObjectPrice price a selection from PackageFactory boost data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
///     SceneManager.cs
///     The main control class of game scene.
/// </summary>
public class SceneManager
{
    /// <summary>
    /// The UI change methods set these after raising their event, so handlers that run during
    /// RaiseEvent still read the previous state.
    /// </summary>
    public static UIStatus MainState;
    public static UIMainSubStatus SubState;
    public static UIGameOverSubStatus GameOverSubState;
    public static ShopStatus MyShopStatus;
    public static UINoticeStatus NoticeState;

    public static int SelectedFriend;
    /// <summary>
    /// History for Back; each entry is a copy of CurrentPage taken before a navigation overwrote
    /// it.
    /// </summary>
    public static Stack<FromPage> FromPageStack = new Stack<FromPage>();
    /// <summary>
    /// CurrentPage is changed in place, so every push copies it field by field rather than storing
    /// this instance.
    /// </summary>
    public static FromPage CurrentPage = new FromPage() { UIState = UIStatus.MainView, SubUIState = UIMainSubStatus.Ready };

    public static bool HasShowNoticeInfo = false;
    public static bool isReady = false;

    /// <summary>
    /// Three boost slots; 0 means empty, and SelectAnItem keeps the non-zero IDs packed toward
    /// index 0.
    /// </summary>
    public static int[] SelectedItem = new int[3];
    public static List<SelectObject> m_selectedItem = new List<SelectObject>();

    //弹出tips
    public static void UITip(string tipsText)
    {
        UITipsPopArgs e = new UITipsPopArgs
        {
            Text = tipsText,
        };
        NotifyManager.RaiseEvent(NotifyEventTypes.UITipsPopEvent.ToString(), e);
    }

    //改变UI状态
    public static void UIChangeTo(UIStatus mainState,
            UIMainSubStatus subState = UIMainSubStatus.Ready,
            UIGameOverSubStatus gameOverSubState = UIGameOverSubStatus.Countting)
    {
        //创建参数
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = mainState;
        e.SubUIState = subState;
        e.UIGameOverSubStatu = gameOverSubState;

        //记录上一页
        if (mainState == UIStatus.MainView)
        {
            // Going to the ready screen wipes the history; any other main-view sub state records
            // the current page first. Other main states leave both the stack and CurrentPage
            // untouched.
            if (subState == UIMainSubStatus.Ready)
            {
                FromPageStack.Clear();
                CurrentPage = new FromPage() { UIState = UIStatus.MainView, SubUIState = UIMainSubStatus.Ready };
            }
            else
            {
                // The copy is required because CurrentPage is changed on the next lines, which
                // would otherwise alter the stored entry.
                FromPage fp = new FromPage() { UIState = CurrentPage.UIState, SubUIState = CurrentPage.SubUIState, ShopStatus = CurrentPage.ShopStatus, shoppetStatus = CurrentPage.shoppetStatus, IsReady = CurrentPage.IsReady };
                FromPageStack.Push(fp);
                // Only the UI and sub states move forward here; the shop, pet and ready fields
                // keep their previous values.
                CurrentPage.UIState = e.UIState;
                CurrentPage.SubUIState = e.SubUIState;
            }
        }
        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);
        GameOverSubState = gameOverSubState;
        MainState = mainState;
        SubState = subState;
        // Every plain state change resets the shop tab to SelectShop.
        MyShopStatus = ShopStatus.SelectShop;
    }

    /// <summary>
    /// isReady here is the parameter, not the static field of the same name, which this method
    /// leaves unchanged.
    /// </summary>
    public static void UIChangeToHelp(HelpType theType, bool isReady = false, ShopPetStatus thePetViewType = ShopPetStatus.Egg)
    {
        //创建参数
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = UIStatus.MainView;
        e.SubUIState = UIMainSubStatus.Help;
        e.HelpViewType = theType;
        e.IsToReady = isReady;
        e.PetViewStatus = thePetViewType;

        //记录上一页
        FromPage fp = new FromPage() { UIState = CurrentPage.UIState, SubUIState = CurrentPage.SubUIState, ShopStatus = CurrentPage.ShopStatus, shoppetStatus = CurrentPage.shoppetStatus, IsReady = CurrentPage.IsReady };
        FromPageStack.Push(fp);
        CurrentPage.UIState = e.UIState;
        CurrentPage.SubUIState = e.SubUIState;
        // e.ShopStatus is not assigned in this method, so CurrentPage takes whatever ShopStatus a
        // new UIChangeStateArgs carries; CurrentPage.IsReady is not updated even though isReady
        // goes into the event.
        CurrentPage.ShopStatus = e.ShopStatus;
        CurrentPage.shoppetStatus = e.PetViewStatus;

        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.Help;
    }

    /// <summary>
    /// Records no history, so a later Back pops whatever was pushed before this view opened;
    /// MyShopStatus keeps its value.
    /// </summary>
    public static void UIChangeToPropaganda(PropagandaType theType)
    {
        //创建参数
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = UIStatus.MainView;
        e.SubUIState = UIMainSubStatus.Propaganda;
        e.PropagandaViewType = theType;

        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.Propaganda;
    }

    public static void UIChangeToShop(ShopStatus theShop, ShopPetStatus thePetViewStatus = ShopPetStatus.Egg, bool isToReady = false)
    {
        //创建参数
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = UIStatus.MainView;
        e.SubUIState = UIMainSubStatus.Shop;
        e.ShopStatus = theShop;
        e.PetViewStatus = thePetViewStatus;
        e.IsToReady = isToReady;

        //记录上一页
        FromPage fp = new FromPage() { UIState = CurrentPage.UIState, SubUIState = CurrentPage.SubUIState, ShopStatus = CurrentPage.ShopStatus, shoppetStatus = CurrentPage.shoppetStatus, IsReady = CurrentPage.IsReady };
        FromPageStack.Push(fp);
        CurrentPage.UIState = e.UIState;
        CurrentPage.SubUIState = e.SubUIState;
        CurrentPage.ShopStatus = e.ShopStatus;
        CurrentPage.shoppetStatus = e.PetViewStatus;
        // Among the forward navigations, only the shop also stores the ready flag in CurrentPage.
        CurrentPage.IsReady = isToReady;
        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.Shop;
        MyShopStatus = theShop;
    }

    /// <summary>
    /// 回到上一层
    /// </summary>
    public static void Back()
    {
        //获取上一页的状态
        FromPage fp = FromPageStack.Pop();
        // Stack.Pop throws InvalidOperationException on an empty stack, so Back needs an earlier
        // push; after UIChangeTo MainView with Ready the stack is empty.
        CurrentPage.UIState = fp.UIState;
        CurrentPage.SubUIState = fp.SubUIState;
        CurrentPage.ShopStatus = fp.ShopStatus;
        CurrentPage.shoppetStatus = fp.shoppetStatus;
        CurrentPage.IsReady = fp.IsReady;
        //回到上一页
        UIChangeStateArgs e = new UIChangeStateArgs();
        // The event carries every stored field of the popped page, not just the two states that
        // UIChangeTo sends.
        e.UIState = fp.UIState;
        e.SubUIState = fp.SubUIState;
        e.ShopStatus = fp.ShopStatus;
        e.PetViewStatus = fp.shoppetStatus;
        e.IsToReady = fp.IsReady;
        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = fp.UIState;
        SubState = fp.SubUIState;
        MyShopStatus = fp.ShopStatus;
    }

    // 进入其他玩家详细信息界面
    public static void UIChangeToPersonalInfo(FriendData data)
    {
        // The personal and avatar info screens open without recording any history and reset the
        // shop tab to SelectShop.
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = UIStatus.MainView;
        e.SubUIState = UIMainSubStatus.PersonalInfo;
        e.FriendData = data;
        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.PersonalInfo;
        MyShopStatus = ShopStatus.SelectShop;
    }

    public static void UIChangeToAvatarInfo(AvatarData data)
    {
        UIChangeStateArgs e = new UIChangeStateArgs();
        e.UIState = UIStatus.MainView;
        e.SubUIState = UIMainSubStatus.AvartarInfo;
        e.AvatarData = data;
        NotifyManager.RaiseEvent(NotifyEventTypes.UIChangeState.ToString(), e);

        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.AvartarInfo;
        MyShopStatus = ShopStatus.SelectShop;
    }

    /// <summary>
    /// 弹出公告
    /// </summary>
    public static void UINotice(UINoticeStatus NoticeStatus, string noticeText = "", string title = "")
    {
        UINoticePopOutArgs e = new UINoticePopOutArgs();
        e.NoticeState = NoticeStatus;
        e.NoticeText = noticeText;
        e.NoticeTitleText = title;
        // NoticeState is set before the event is raised, unlike the UI states, which are set after
        // it.
        NoticeState = NoticeStatus;
        NotifyManager.RaiseEvent(NotifyEventTypes.UINoticePopOut.ToString(), e);
    }

    /// <summary>
    /// Same popup with OK and cancel objects attached; noticeText is required in this overload.
    /// </summary>
    public static void UINotice(UINoticeStatus NoticeStatus, OKButton ok, CancelButton cancel, string noticeText, string title = "")
    {
        UINoticePopOutArgs e = new UINoticePopOutArgs();
        e.NoticeState = NoticeStatus;
        e.NoticeText = noticeText;
        e.NoticeTitleText = title;
        e.MyOKButton = ok;
        e.MyCancelButton = cancel;
        NoticeState = NoticeStatus;
        NotifyManager.RaiseEvent(NotifyEventTypes.UINoticePopOut.ToString(), e);
    }

    /// <summary>
    /// The pay notice reuses the popup event with an RMBPayPopOutArgs that carries the price and
    /// pay ID; only an OK object is passed.
    /// </summary>
    public static void RMBPayNotice(string noticeText, string price, string PayID, OKButton ok)
    {
        RMBPayPopOutArgs e = new RMBPayPopOutArgs();
        e.NoticeState = UINoticeStatus.ShowRMBPayNotice;
        e.NoticeText = noticeText;
        e.Price = price;
        e.PayID = PayID;
        e.MyOKButton = ok;
        NoticeState = UINoticeStatus.ShowRMBPayNotice;
        NotifyManager.RaiseEvent(NotifyEventTypes.UINoticePopOut.ToString(), e);
    }

    //解锁角色
    public static void UINotice(UINoticeStatus NoticeStatus, PetData thePetData)
    {
        // For the pet unlock popup the texts are emptied and the pet data travels in the args.
        UINoticePopOutArgs e = new UINoticePopOutArgs();
        e.NoticeState = NoticeStatus;
        e.NoticeText = string.Empty;
        e.NoticeTitleText = string.Empty;
        e.ThePetData = thePetData;
        NoticeState = NoticeStatus;
        NotifyManager.RaiseEvent(NotifyEventTypes.UINoticePopOut.ToString(), e);
    }

    /// <summary>
    /// 弹出Toast
    /// </summary>
    public static void ShowToast(string SpringName, string ContentText)
    {
        // Toasts leave NoticeState unchanged, unlike the notice methods.
        ToastArgs e = new ToastArgs();
        e.NoticeState = UINoticeStatus.ShowToast;
        e.SpringName = SpringName;
        e.ContentText = ContentText;
        NotifyManager.RaiseEvent(NotifyEventTypes.UINoticePopOut.ToString(), e);
    }

    /// <summary>
    /// 控制UI是否可以遮住 引导界面
    /// </summary>
    public static void UIGuid(bool isOpen)
    {
        if (isOpen)
        {
            // No args are sent; listeners learn open or close only from the event name.
            NotifyManager.RaiseEvent(NotifyEventTypes.UIOpenGuiders.ToString(), null);
        }
        else
        {
            NotifyManager.RaiseEvent(NotifyEventTypes.UICloseGuiders.ToString(), null);
        }
    }

    /// <summary>
    /// 选择一个itemid
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public static void SelectAnItem(int itemID)
    {
        // An ID of 0 changes no slot, and only the repacking loop below runs.
        if (itemID != 0)
        {
            // IDs from 2001000 to 2001999 use only the first two slots: picking one that is
            // already chosen clears it, otherwise it fills slot 0 or slot 1.
            if (itemID / 1000 == 2001)
            {
                if (SelectedItem.Contains(itemID))
                {
                    if (SelectedItem[0] == itemID)
                    {
                        SelectedItem[0] = 0;
                    }
                    if (SelectedItem[1] == itemID)
                    {
                        SelectedItem[1] = 0;
                    }
                }
                else
                {
                    if (SelectedItem[0] == 0)
                    {
                        SelectedItem[0] = itemID;
                    }
                    else if (SelectedItem[1] == 0)
                    {
                        // A 2006 item in slot 0 moves back so the new item leads, e.g. [2006005,
                        // 0, 0] plus 2001003 gives [2001003, 2006005, 0].
                        if (SelectedItem[0]/1000 == 2006)
                        {
                            SelectedItem[1] = SelectedItem[0];
                            SelectedItem[0] = itemID;
                        }
                        else
                        {
                            SelectedItem[1] = itemID;
                        }
                    }
                    else if (SelectedItem[1]/1000 == 2006)
                    {
                        SelectedItem[2] = SelectedItem[1];
                        SelectedItem[1] = itemID;
                    }
                    else
                    {
                        SelectedItem[1] = itemID;
                    }
                }
            }
            else if (itemID / 1000 == 2006 && (SelectedItem[0]/1000 == 2006 || SelectedItem[1]/1000 == 2006 || SelectedItem[2]/1000 == 2006))
            {
                if (SelectedItem[0]/1000 == 2006)
                {
                    if (SelectedItem[0] == itemID)
                    {
                        SelectedItem[0] = 0;
                    }
                    else
                    {
                        SelectedItem[0] = itemID;
                    }
                }
                if (SelectedItem[1]/1000 == 2006)
                {
                    if (SelectedItem[1] == itemID)
                    {
                        SelectedItem[1] = 0;
                    }
                    else
                    {
                        SelectedItem[1] = itemID;
                    }
                }
                if (SelectedItem[2]/1000 == 2006)
                {
                    if (SelectedItem[2] == itemID)
                    {
                        SelectedItem[2] = 0;
                    }
                    else
                    {
                        SelectedItem[2] = itemID;
                    }
                }
            }
            else if (SelectedItem.Contains(itemID))
            {
                if (SelectedItem[0] == itemID)
                {
                    SelectedItem[0] = 0;
                }
                if (SelectedItem[1] == itemID)
                {
                    SelectedItem[1] = 0;
                }
                if (SelectedItem[2] == itemID)
                {
                    SelectedItem[2] = 0;
                }
            }
            else
            {
                // A new ID takes the first empty slot, or overwrites slot 2 when all are full,
                // e.g. [5, 7, 9] plus 11 gives [5, 7, 11].
                if (SelectedItem[0] == 0)
                {
                    SelectedItem[0] = itemID;
                }
                else if (SelectedItem[1] == 0)
                {
                    SelectedItem[1] = itemID;
                }
                else
                {
                    SelectedItem[2] = itemID;
                }
            }
        }
        // Each non-zero ID is shifted left over zero slots in order, e.g. [0, 0, 7] becomes [7, 0,
        // 0] and [0, 5, 7] becomes [5, 7, 0].
        for (int i = 0; i < SelectedItem.Length; ++i)
        {
            if ((i > 0) && (SelectedItem[i] != 0))
            {
                for (int j = i; j > 0; --j)
                {
                    if (SelectedItem[j - 1] == 0)
                    {
                        int temp = SelectedItem[j - 1];
                        SelectedItem[j - 1] = SelectedItem[j];
                        SelectedItem[j] = temp;
                    }
                }
            }
        }
    }

    public static void SelectAFriendItem(int itemID)
    {
        SelectedFriend = itemID;
    }

    /// <summary>
    /// 检查新物品的价格
    /// </summary>
    /// <returns>0:免费 >0:要付的钱</returns>
    public static int CheckPrice(int itemID)
    {
        int thePrice = 0;


        //不选择任何物品
        if (itemID == 0)
        {
            // Selecting nothing costs nothing.
            return 0;
        }
        //已存在则移除
        else if (SelectedItem.Contains(itemID))
        {
            // Picking an ID that is already selected deselects it, so 0 is returned instead of a
            // total.
            return 0;
        }
        //不存在
        else
        {
            //有空位
            if (SelectedItem.Contains(0))
            {
                // With a free slot the total covers all three slots plus the new item, e.g. slots
                // priced 20, 30 and 0 with a new item at 10 give 60.
                thePrice += GetObjectPrice(SelectedItem[0]);
                thePrice += GetObjectPrice(SelectedItem[1]);
                thePrice += GetObjectPrice(SelectedItem[2]);
                thePrice += GetObjectPrice(itemID);
            }
            //没有空位
            else
            {
                // With no empty slot the new item would overwrite the third slot, so its price
                // is summed in place of that slot's price.
                thePrice += GetObjectPrice(SelectedItem[0]);
                thePrice += GetObjectPrice(SelectedItem[1]);
                thePrice += GetObjectPrice(itemID);
            }
        }

        return thePrice;
    }

    /// <summary>
    /// 得到最新物品的价格
    /// </summary>
    /// <returns>>0:含有该itemid 0:不含该itemid</returns>
    public static int GetObjectPrice(int itemID)
    {
        // An ID with no boost data is priced at 0.
        BoostData b = PackageFactory.GetBoostData(itemID, 0);
        if (b != null)
        {
            return b.Price;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 得到物品的说明信息
    /// </summary>
    /// <returns>物品说明</returns>
    public static string GetObjectDetail(int itemID)
    {
        // A {0} in the description is replaced by the item's Duration plus AddPercentPerLevel
        // times CurrentLevel of skill 6001003, e.g. 10 + 2 × 3 = 16. SingleOrDefault throws if
        // that skill ID appears more than once.
        var theboostItemData = ConfigManager.Instance.BoostItemDB._dataTable.FirstOrDefault(item => item.ID == itemID);//获取boostitem表格数据
        var themycurrentItemData = ConfigManager.Instance.ItemDB._dataTable.FirstOrDefault(item => item.ID == itemID);
        SkillData theSkill = ObjectManager.MyPkgModel.SkillList.SingleOrDefault(item => item.SkillID == 6001003);

        if (theboostItemData != null)
        {
            if (theboostItemData.Desciption.Contains("{0}"))
                return theboostItemData.Desciption.Replace("{0}", (themycurrentItemData.Duration + theSkill.AddPercentPerLevel * theSkill.CurrentLevel).ToString());
            else
                return theboostItemData.Desciption;
        }

        // An ID with no boost entry returns a fixed message rather than null.
        return "不存在该类物品";
    }

    /// <summary>
    /// 得到物品的图片名字
    /// </summary>
    /// <returns>物品名字</returns>
    public static string GetObjectPictrueName(int itemID)
    {
        BoostData b = PackageFactory.GetBoostData(itemID, 0);
        return b.IconName;
    }

    #region UIAnimation

    /// <summary>
    /// Static iterator that runs only through a MonoBehaviour's StartCoroutine; both objects need
    /// an Animation component, since the clips are added and played through it under the names in
    /// and out.
    /// </summary>
    public static IEnumerator UIChangeAnimation(GameObject MissObject, GameObject ComeOutObject)
    {
        MissObject.animation.AddClip(AnimationManager.Instance.ViewIn, "in");
        MissObject.animation.Play("in");
        // Waits for the ViewIn clip length before playing ViewOut on the incoming object.
        yield return new WaitForSeconds(AnimationManager.Instance.ViewIn.length);
        ComeOutObject.animation.AddClip(AnimationManager.Instance.ViewOut, "out");
        ComeOutObject.animation.Play("out");
    }

    #endregion UIAnimation
}

/// <summary>
/// Snapshot of one navigation point; a new instance defaults to the main view with the shop sub
/// state, which CurrentPage's initializer overrides to Ready.
/// </summary>
public class FromPage
{
    public ShopStatus ShopStatus;
    public ShopPetStatus shoppetStatus;
    public bool IsReady;
    public UIStatus UIState = UIStatus.MainView;
    public UIMainSubStatus SubUIState = UIMainSubStatus.Shop;
}
