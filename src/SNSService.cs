/*
 * Talks to "SnsService" for gate-server login, friend list, world rank and score submission. Each
 * Action registers a response handler and then sends a request holding at most one value, taken
 * from key "0". A successful login stores the sns uid and session key in the static Service.Uid
 * and Service.Sid and raises ActionLoginGateServer, the event InitService listens for. Failed
 * logins retry through LoginCommand before a time-out notice is shown. The other handlers either
 * update the friend list or only raise an event.
 */
using Common;
using System;
using System.Collections;

public class SNSService : Service
{
    public SNSService()
    {

    }

    public void LoginGateServerAction(object obj)
    {
        try
        {
            Hashtable theTable = ObjectConvertor<object>.Object2Hashtable(obj);

            Hashtable outBuffer = new Hashtable();
            Hashtable theInBuffer = new Hashtable();
            // Only key "0" is sent. A missing key or any other exception is caught, and no request
            // is sent.
            theInBuffer.Add(0, theTable["0"].ToString());
            this.AddToResponeInvoker(new ResponeHandle(LoginGateServerRespone), string.Empty);
            base.RequestAction("SnsService", "login", theInBuffer, out outBuffer);
        }
        catch { }
    }

    public void LoginGateServerGetFriendListAction(object obj)
    {
        Hashtable theInBuffer = new Hashtable();
        Hashtable outBuffer = new Hashtable();
        // obj is ignored and the request is empty; the same holds for the world-rank action below.
        this.AddToResponeInvoker(new ResponeHandle(GetFriendListRespone), string.Empty);
        base.RequestAction("SnsService", "getFriendList", theInBuffer, out outBuffer);
    }

    public void LoginGateServerGetWorldRankPlayerListAction(object obj)
    {
        Hashtable theInBuffer = new Hashtable();
        Hashtable outBuffer = new Hashtable();
        this.AddToResponeInvoker(new ResponeHandle(GetWordRankPlayerListRespone), string.Empty);
        base.RequestAction("SnsService", "getWorldRank", theInBuffer, out outBuffer);
    }

    public void GateServerSubmitScoreAction(object obj)
    {
        Hashtable theTable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable theInBuffer = new Hashtable();
        theInBuffer.Add(0, theTable["0"].ToString());
        // The submitted value at key "0" doubles as the tag.
        this.AddToResponeInvoker(new ResponeHandle(SubmitScoreRespone), theTable["0"].ToString());
        Hashtable outBuffer;
        base.RequestAction("SnsService", "submitScore", theInBuffer, out outBuffer);
    }

    void SubmitScoreRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs retError = new ReturnRetErrorEventArgs();
            retError.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionSubmitScore.ToString(), retError);
        }
    }

    /// <summary>
    /// This only raises ActionGetGateServerWorldRankList; the reply table is not read here.
    /// </summary>
    void GetWordRankPlayerListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs retError = new ReturnRetErrorEventArgs();
            retError.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), retError);
        }
    }

    void GetFriendListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // Any exception from the update is logged and swallowed.
                new UpdateFrdListCommand().Execute(responeHashtable);
            }
            catch (Exception ex)
            {
                Common.CommonTrace.Log(ex);
            }
        }
    }

    void LoginGateServerRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The uid sits in the nested "user" table, while the session key sits at the top level
            // of the reply.
            Hashtable theUser = ObjectConvertor<object>.Object2Hashtable(ServiceTool.GetHashtavleObject(responeHashtable, "user"));
            Service.Uid = theUser["sns_uid"].ToString();
            Service.Sid = responeHashtable["sns_session_key"].ToString();

            ReturnRetErrorEventArgs retError = new ReturnRetErrorEventArgs();
            retError.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionLoginGateServer.ToString(), retError);
        }
        else
        {
            // LoginFailedTime is static, so values 0, 1 and 2 each retry the login, giving three
            // retries; from 3 on only the time-out notice is shown. Nothing here resets the count.
            if (Service.LoginFailedTime < 3)
            {
                Service.LoginFailedTime++;
                new LoginCommand().Login();
            }
            else
            {
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NetOutTimeErrorContent), string.Empty);
            }

        }
    }
    /// <summary>
    /// 注册事件处理（创建需要侦听的事件类型以及对应事件的处理函数）
    /// </summary>
    protected override void RegisterEventHandler()
    {
    }

}
