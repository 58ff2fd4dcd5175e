/*
 * Client actions for the social features of the server's "UserService": messages, life gifts and
 * mail prizes. Each public action converts its argument with Object2Hashtable and copies the
 * string keys "0", "1" and so on into integer keys 0, 1 and so on. It registers a response
 * callback and an ItemID with AddToResponeInvoker, then calls RequestAction. The callback later
 * receives that ItemID, the response table and a RET_TYPE. On RET_NORMAL it updates friends in
 * MyFrdModel, queues a NetRETWorks entry or runs a command, then raises a NotifyEventTypes event.
 */
using System.Collections;
using System.Linq;
using GameNet.GameNetData;
using Common;

/// <summary>
/// 社交相关模块的信息
/// </summary>
public class SocialService : Service
{
    public SocialService()
    {
    }

    /// <summary>
    /// 清除消息
    /// </summary>
    /// <param name="obj"></param>
    public void ClearMsgAction(object obj)
    {
        Hashtable frdRefreshHashtable = new Hashtable();
        // The callback is registered before the request is sent; the empty ItemID means the
        // callback needs no context.
        AddToResponeInvoker(ClearMsgRespone, string.Empty);
        Hashtable responeHashtable;
        string service = "UserService"; string action = "clearMsg";
        RequestAction(service, action, frdRefreshHashtable, out responeHashtable);
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="obj"></param>
    public void SendMsgAction(object obj)
    {
        Hashtable htable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newhash = new Hashtable();
        // The message text is sent twice: raw under key 0 and URL-encoded under key 1.
        newhash.Add(0, htable["0"].ToString());
        newhash.Add(1, ServiceTool.UrlEncode(htable["0"].ToString()));
        AddToResponeInvoker(SendMsgRespone, string.Empty);
        Hashtable netParam;
        string service = "UserService"; string action = "sendMsg";
        RequestAction(service, action, newhash, out netParam);
    }
    /// <summary>
    /// 收消息
    /// </summary>
    /// <param name="obj"></param>
    public void RecieveMsgAction(object obj)
    {
        Hashtable httable = new Hashtable();
        AddToResponeInvoker(RecieveMsgRespone, string.Empty);
        Hashtable responeHashtable;
        string service = "UserService"; string action = "loadMsg";
        RequestAction(service, action, httable, out responeHashtable);
    }
    /// <summary>
    /// 赠送体力
    /// </summary>
    /// <param name="obj"></param>
    public void SendLifeAction(object obj)
    {
        Hashtable htable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newhash = new Hashtable();
        newhash.Add(0, htable["0"].ToString());
        // The friend ID is passed as ItemID so SendLifeRespone can find that friend in the friend
        // list.
        AddToResponeInvoker(SendLifeRespone, htable["0"].ToString());
        Hashtable netParam;
        string service = "UserService"; string action = "sendLife";
        RequestAction(service, action, newhash, out netParam);
    }
    /// <summary>
    /// 请求体力列表
    /// </summary>
    /// <param name="obj"></param>
    public void LoadIHaveSendListAction(object obj)
    {
        // Sends an empty parameter table; the list comes back in GetIHaveSendPlayerListRespone.
        Hashtable runnerRankHashtable = new Hashtable();
        AddToResponeInvoker(GetIHaveSendPlayerListRespone, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService"; string action = "loadSender";
        RequestAction(service, action, runnerRankHashtable, out responeHashtable);
    }
    /// <summary>
    /// 请求领取体力列表
    /// </summary>
    /// <param name="obj"></param>
    public void LoadLifeReciverAction(object obj)
    {
        Hashtable runnerRankHashtable = new Hashtable();
        AddToResponeInvoker(GetIHaveRecievePlayerListRespone, string.Empty);

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "loadReciver";

        RequestAction(service, action, runnerRankHashtable, out responeHashtable);
    }

    /// <summary>
    /// 请求领取指定好友体力
    /// </summary>
    /// <param name="obj"></param>
    public void SendLifeByAsk(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        newHt.Add(1, ht["1"].ToString());
        // Only key "0" is carried to the callback as ItemID; key "1" is sent to the server only.
        AddToResponeInvoker(SendLifeByAskRespone, ht["0"].ToString());

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "sendLife2";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 领取邮件附件
    /// </summary>
    /// <param name="obj"></param>
    public void ReceiveMailAccessory(object obj)
    {
        Hashtable ht = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable newHt = new Hashtable();
        newHt.Add(0, ht["0"].ToString());
        newHt.Add(1, ht["1"].ToString());
        newHt.Add(2, ht["2"].ToString());
        // Key "3" is not sent to the server. It rides along as ItemID, and the callback parses it
        // as the mail count.
        AddToResponeInvoker(ReceiveMailAccessoryRespone, ht["3"].ToString());

        Hashtable responeHashtable;
        string service = "UserService";
        string action = "receiveEmailPrize";

        RequestAction(service, action, newHt, out responeHashtable);
    }

    /// <summary>
    /// 收到消息遍历
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void GetIHaveRecievePlayerListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            try
            {
                // The "list" entry is read as a list of friend ID strings.
                object list = HashHelper.GetHashtableObject(responeHashtable, "list");
                var theObjectList = ObjectConvertor<object>.Object2ListString(list).ToList();

                // Nested pass marks every friend whose FriendID appears in the list. It only ever
                // sets HasSendLifeToMe to true and never clears it. The work is friends times IDs.
                CommonTools.ApplyAllItem(ObjectManager.MyFrdModel.FrdList, item =>
                {
                    CommonTools.ApplyAllItem(theObjectList, theItem =>
                    {
                        if (theItem == item.FriendID)
                        {
                            item.HasSendLifeToMe = true;
                        }
                    });
                });

                // Raised only after all flags are set, so listeners read the updated friend data.
                // An exception above skips both events and is only logged.
                RaiseEvent(NotifyEventTypes.RankViewLifeRefresh.ToString(), null);
                ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
                returnE.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionLoadRecieveLifeList.ToString(), returnE);
            }
            catch (System.Exception E)
            {
                CommonTrace.Log(E);
            }
        }
    }


    /// <summary>
    /// 自己向其他人赠送体力遍历
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void GetIHaveSendPlayerListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            try
            {
                // Queues the raw response under the same service and action for NetWorkInvoker to
                // process, instead of parsing it here.
                NetWorkInvoker.Instance.Works.Add(new NetRETWorks()
                {
                    Service = "UserService",
                    Action = "loadSender",
                    ItemID = string.Empty,
                    RequestTable = responeHashtable,
                });
                ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
                returnE.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionLoadIHaveSendPlayerList.ToString(), returnE);
            }
            catch (System.Exception E)
            {
                CommonTrace.Log(E);
            }
        }
    }


    /// <summary>
    /// 赠送体力
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void SendLifeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // SingleOrDefault returns null when no friend has the ID and throws
            // InvalidOperationException when more than one does.
            FriendData fData = ObjectManager.MyFrdModel.FrdList.SingleOrDefault(item => item.FriendID == ItemID);
            fData.IHaveSendLifeToHim = true;
            // Starts a 7200-second countdown, which the rank row's SecondToTime shows as
            // "2:00:00".
            fData.SendCountTime = 7200;
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergySucess));
            // The refresh event goes out before ActionSendLife, and both only on success.
            RaiseEvent(NotifyEventTypes.RankViewLifeRefresh.ToString(), null);

            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType; 
            RaiseEvent(NotifyEventTypes.ActionSendLife.ToString(), returnE);
        }
        else
        {
            // A failed send shows a toast and raises no event.
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
        }
    }

    /// <summary>
    /// 请求赠送指定好友体力回调
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void SendLifeByAskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // Success raises the event with null arguments, so listeners get no RET_TYPE.
            RaiseEvent(NotifyEventTypes.ActionSendLifeByAsk.ToString(), null);
        }
        else
        {
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
        }
    }

    /// <summary>
    /// 领取邮件附件
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void ReceiveMailAccessoryRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // ReceiveMailCommand processes the response first. Then ItemID is parsed into
            // mailCount, which throws FormatException if it is not numeric.
            new ReceiveMailCommand().Excute(responeHashtable);
            RaiseEvent(NotifyEventTypes.ActionDeleteMail.ToString(), new EventMailCountArgs() { mailCount = int.Parse(ItemID) });
        }
        else
        {
            // A failed mail claim reuses the SendEnergyFailed text.
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
        }
    }

    /// <summary>
    /// 收消息
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void RecieveMsgRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // The "msgs" entry holds the messages, each a table with the content, from_id, created
            // and is_read keys.
            object messageList = HashHelper.GetHashtableObject(responeHashtable, "msgs");
            object[] msgListObj = ObjectConvertor<object>.Object2ListObject(messageList);

            for (int i = 0; i < msgListObj.Length; i++)
            {
                Hashtable data = ObjectConvertor<object>.Object2Hashtable(msgListObj[i]);
                MessageStruct itemData = new MessageStruct();
                itemData.Content = HashHelper.GetHashtableObject(data, "content").ToString();
                itemData.FromPlayerID = HashHelper.GetHashtableObject(data, "from_id").ToString();
                itemData.SendTime = HashHelper.GetHashtableObject(data, "created").ToString();
                itemData.IsRead = HashHelper.GetHashtableObject(data, "is_read").ToString();
                // ID is the message's position in the response, e.g. the third message gets "2".
                itemData.ID = i.ToString();
            }
            // ActionRecieveMsg is raised on success even when the list is empty.
            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionRecieveMsg.ToString(), returnE);
        }
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void SendMsgRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // Like the sender list, the response is queued whole for NetWorkInvoker instead of
            // being handled here.
            NetWorkInvoker.Instance.Works.Add(new NetRETWorks()
            {
                Service = "UserService",
                Action = "sendMsg",
                ItemID = string.Empty,
                RequestTable = responeHashtable,
            });
            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionSendMsg.ToString(), returnE);
        }
    }

    /// <summary>
    /// 清除消息
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    private void ClearMsgRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.RET_NORMAL)
        {
            // The queued entry keeps the "clearMsg" action, so the clear response is handled by
            // NetWorkInvoker.
            NetWorkInvoker.Instance.Works.Add(new NetRETWorks()
            {
                Service = "UserService",
                Action = "clearMsg",
                ItemID = string.Empty,
                RequestTable = responeHashtable,
            });
            ReturnRetErrorEventArgs returnE = new ReturnRetErrorEventArgs();
            returnE.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionClearMsg.ToString(), returnE);
        }
    }

    /// <summary>
    /// Empty, so this service subscribes to no events.
    /// </summary>
    protected override void RegisterEventHandler()
    {

    }
}
