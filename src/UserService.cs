/*
 * Client actions for account-level requests to the server's "UserService". They cover order
 * checks, avatar use, skill upgrades, mail, the login prize, keep-alive, challenge tasks, pet
 * upgrades, cream purchases and rescue. Each public action copies string-keyed input into integer
 * keys, registers a response callback with an ItemID, then calls RequestAction. Callbacks mostly
 * act only on RET_NORMAL and then update MyPkgModel, run a command, change the UI or raise an
 * event. GetMessageInfoRespone closes the loading notice, and GetLoginPrizeResponse switches to
 * the main view, before checking the result, so those steps also run on failure.
 */
using System.Collections;
using System.Linq;
using GameNet.GameNetData;
using System;
using Common;

/// <summary>
/// 关于用户信息相关模块
/// </summary>
public class UserService : Service
{
    public UserService()
    {
    }

    /// <summary>
    /// 检查是否有充值成功
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void CheckOrderRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // Only success raises ActionCheckOrder; a failed check raises nothing.
            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionCheckOrder.ToString(), returnE);
        }
    }

    /// <summary>
    /// 使用装备的回调
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void UseAvatarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.UseAvatarSucess));
            // Clears IsUsing on every avatar, then sets it on the avatar whose ID is ItemID, so
            // only that avatar ends up marked in use.
            CommonTools.ApplyAllItem(ObjectManager.MyPkgModel.AvatarList, item =>
            {
                item.IsUsing = false;
            });
            // ItemID is the avatar ID from UseAvatarAction's key "0"; int.Parse throws if it is
            // not numeric.
            ObjectManager.MyPkgModel.GetAvatarDataByID(int.Parse(ItemID)).IsUsing = true;

            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionUseAvatar.ToString(), returnE);
        }
    }

    /// <summary>
    /// 升级技能的回调
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void UpgradeSkillRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            try
            {
                // The skill ID carried as ItemID goes to BuySkillCommand; any exception is logged
                // and not shown to the player.
                new BuySkillCommand().Execute(ItemID);
            }
            catch (Exception E)
            {
                CommonTrace.Log(E);
            }
        }
    }

    /// <summary>
    /// 查看新消息回调
    /// </summary>
    /// <param name="ItemId"></param>
    /// <param name="respHashtable"></param>
    /// <param name="type"></param>
    private void GetMessageInfoRespone(string ItemId, Hashtable respHashtable, RET_TYPE type)
    {
        // The loading notice closes before the result check, so it also closes on an error.
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        if (type == RET_TYPE.RET_NORMAL)
        {
            try
            {
                new MessageDataCommand().Execute(respHashtable);
                // The change to the message view happens only after the command succeeds; an
                // exception skips it.
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Message, UIGameOverSubStatus.Countting);
            }
            catch (Exception E)
            {
                CommonTrace.Log(E);
            }
        }
    }

    /// <summary>
    /// 领取登录奖励回调
    /// </summary>
    /// <param name="ItemId"></param>
    /// <param name="respHashtable"></param>
    /// <param name="type"></param>
    private void GetLoginPrizeResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
    {
        // The view switches to Ready whatever the result. On success the coin amount comes from
        // PlayerSetting.RewardCoin, not from the response.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        if (type == RET_TYPE.RET_NORMAL)
        {
            try
            {
                ObjectManager.MyPkgModel.AddCoin(PlayerSetting.RewardCoin);
            }
            catch (Exception E)
            {
                CommonTrace.Log(E);
            }
        }
    }

    private void GetChallengeTaskResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // The command updates the task data from the response before listeners are told.
            new UpdateChallengeTaskCommand().Excute(responeHashtable);
            RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(), null);
        }
    }

    private void GetChallengeTaskPrizeResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // The prize is read before the command applies the response, so it uses the task data
            // held before this update.
            ObjectManager.MyPkgModel.AddDiamond(ObjectManager.MyPkgModel.ChallengeTaskData.prize);
            new UpdateChallengeTaskCommand().Excute(responeHashtable);
            RaiseEvent(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(), null);
        }
    }

    /// <summary>
    /// 升级萌宠回调
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void PetLevelUpResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            RaiseEvent(NotifyEventTypes.ActionPetLevelUp.ToString(), null);
        }
    }

    private void BuyCreamResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // The cream amount comes from the response. The price is looked up in CreamItemList by
            // ItemID and stays 0 when no item matches.
            int cream = int.Parse(responeHashtable["cream"].ToString());
            var data = ObjectManager.MyPkgModel.CreamItemList.Where(q => q.ItemID == int.Parse(ItemID));
            int creamPrice = 0;
            if (data.Count() > 0)
            {
                creamPrice = int.Parse(data.FirstOrDefault().GoodsPrice.ToString());
            }
            // When the response has an "_isrmb" key, no diamonds are taken. Otherwise, e.g. with
            // price 50, 50 diamonds are deducted and the returned cream is added.
            if (!responeHashtable.ContainsKey("_isrmb"))
            {
                ObjectManager.MyPkgModel.DelDiamond(creamPrice);
            }
            ObjectManager.MyPkgModel.AddCream(cream);
            // The loading notice closes only on success.
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// 是否接受复活请求
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void RescueResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
    }

    /// <summary>
    /// 发送检查是否充值成功请求
    /// </summary>
    /// <param name="obj"></param>
    public void CheckOrderAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        // The order ID goes to the server, but the callback gets an empty ItemID.
        AddToResponeInvoker(CheckOrderRespone, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "checkOrder";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 使用装备的请求
    /// </summary>
    /// <param name="obj"></param>
    public void UseAvatarAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        // The avatar ID is both sent and carried as ItemID for UseAvatarRespone.
        AddToResponeInvoker(UseAvatarRespone, ht["0"].ToString());

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "useAvatar";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 升级技能的请求
    /// </summary>
    /// <param name="obj"></param>
    public void UpgradeSkillAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        // The skill ID is carried as ItemID so UpgradeSkillRespone can pass it to BuySkillCommand.
        AddToResponeInvoker(UpgradeSkillRespone, ht["0"].ToString());

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "buyAndUpgradeProperty";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 查看新消息请求
    /// </summary>
    /// <param name="obj"></param>
    public void LoadMessageAction(object obj)
    {
        Hashtable ht = new Hashtable();
        // The mail list is handled in GetMessageInfoRespone, which also closes the loading notice.
        AddToResponeInvoker(GetMessageInfoRespone, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "getEmails";

        RequestAction(service, action, ht, out responeHashtable);
    }

    /// <summary>
    /// 领取登录奖励请求
    /// </summary>
    /// <param name="obj"></param>
    public void GetLoginPrizeAction(object obj)
    {
        Hashtable ht = new Hashtable();
        AddToResponeInvoker(GetLoginPrizeResponse, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "getLoginPrize";

        RequestAction(service, action, ht, out responeHashtable);
    }

    public void KeepLive(object obj)
    {
        Hashtable ht = new Hashtable();
        // A null callback means no response handling for keep-alive.
        AddToResponeInvoker(null, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "keepLive";

        RequestAction(service, action, ht, out responeHashtable);
    }

    public void GetChallengeTaskAction(object obj)
    {
        Hashtable ht = new Hashtable();
        // Sends no parameters; GetChallengeTaskResponse applies the returned task.
        AddToResponeInvoker(GetChallengeTaskResponse, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "getYJTask";

        RequestAction(service, action, ht, out responeHashtable);
    }

    public void GetChallengeTaskPrizeAction(object obj)
    {
        Hashtable ht = new Hashtable();
        // The prize amount is not sent; the callback takes it from the task data held locally.
        AddToResponeInvoker(GetChallengeTaskPrizeResponse, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "getYJTaskPrize";

        RequestAction(service, action, ht, out responeHashtable);
    }

    /// <summary>
    /// 升级萌宠请求
    /// </summary>
    /// <param name="obj"></param>
    public void PetLevelUpAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        // The pet parameter is sent, but the callback gets an empty ItemID and only raises
        // ActionPetLevelUp.
        AddToResponeInvoker(PetLevelUpResponse, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "updatePet";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    public void BuyCreamAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        // The item ID is sent and also carried as ItemID for the price lookup. Key "1" is passed
        // through as an object, without ToString.
        string itemId = ht["0"].ToString();
        newHt.Add(0, itemId);
        newHt.Add(1, ht["1"]);
        AddToResponeInvoker(BuyCreamResponse, itemId);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "buyCream";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 是否接受复活请求
    /// </summary>
    /// <param name="obj"></param>
    public void RescueAction(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        // Key "0" is passed as the raw object, without conversion to a string.
        newHt.Add(0, ht["0"]);
        AddToResponeInvoker(RescueResponse, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "regain";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// Empty, so this service subscribes to no events.
    /// </summary>
    protected override void RegisterEventHandler()
    {
    }
}
