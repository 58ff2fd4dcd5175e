/*
 * Handles the start-up calls to "InitService": version check, game login and notice text, plus the
 * step from gate-server login to game-server login. CheckVersionAction, LoginAction and
 * getNoticeInfoRequest each register a handler under the fixed tag "a", send their request and
 * discard any exception. A successful version check raises ActionCheckVersionOK. A successful
 * login fills achievement, package, task and message data from one reply and raises
 * ActionLoadNetLogInDataOver. If either fails, a two-button dialog appears whose OK runs
 * LoginCommand.Login again and whose Cancel quits the application.
 */
using Common;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
///登录服务器
/// </summary>
public class InitService : Service
{
    public InitService()
    {

    }

    string TheURL = string.Empty;
    /// <summary>
    /// 登录是异步返回
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    void LoginRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // The three update commands all read the same reply table, in this order, before
                // any flag or setting is changed.
                new UpdateAchiCommand().Execute(responeHashtable);
                new UpdatePkgCommand().Execute(responeHashtable);
                new UpdateTaskCommand().Execute(responeHashtable);
                // HasLoadNetData is set before the remaining reads, so if one of them throws, the
                // catch block puts it back to false.
                Service.HasLoadNetData = true;
                // Both UserKey and ServerTime come from "server_time": the first keeps the text
                // and the second its int value. A non-numeric value throws into the catch.
                PlayerSetting.UserKey = responeHashtable["server_time"].ToString();
                PlayerSetting.ServerTime = int.Parse(responeHashtable["server_time"].ToString());
                // "email_num" is converted, so a boxed int, a long or a numeric string is accepted.
                new UpdateMessageNumCommand().Execute(Convert.ToInt32(responeHashtable["email_num"]));
                ObjectManager.MyPkgModel.NoticeInfo = responeHashtable["notice_info"].ToString();
                // This event is raised only when every step above succeeded.
                RaiseEvent(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), null);
            }
            catch (Exception)
            {
                Service.HasLoadNetData = false;
                // Any failure while applying the reply gets the same retry-or-quit dialog as a
                // failed server result.
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
            }

        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
        }
    }

    void getNoticeInfoRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // A missing "notice_info" key is swallowed, leaving the previous notice in place.
                ObjectManager.MyPkgModel.NoticeInfo = responeHashtable["notice_info"].ToString();
            }
            catch (Exception) { }
        }

    }

    /// <summary>
    /// 检测版本是异步返回
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    /// <param name="theType"></param>
    void CheckVersionRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                //检测到版本正确触发事件通知ActionManager发送DeviceLogin请求
                RaiseEvent(NotifyEventTypes.ActionCheckVersionOK.ToString(), null);

            }
            catch (Exception) { }
        }
        else
        {
            // A failed version check offers the same login retry or quit.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
        }
    }

    private void OpenURL()
    {
        Application.OpenURL(TheURL);
    }

    //--------------------------------------------------------------------
    //发送请求处理
    //--------------------------------------------------------------------
    /// <summary>
    /// 登录到服务器
    /// </summary>
    public void LoginAction(object obj)
    {
        try
        {
            Hashtable outBuffer = new Hashtable();

            //增加响应
            this.AddToResponeInvoker(new ResponeHandle(LoginRespone), "a");
            //最终调用Service.RequestAction函数
            Hashtable theInBuffer = new Hashtable();

            // The request is empty; the reply is handled only through LoginRespone, and any
            // exception here is swallowed, so no dialog comes from this method.
            base.RequestAction("InitService", "loginGame", theInBuffer, out outBuffer);
        }
        catch (Exception) { }

    }

    public void getNoticeInfoRequest(object obj)
    {
        try
        {
            Hashtable outBuffer = new Hashtable();
            Hashtable theInBuffer = new Hashtable();
            //增加响应
            this.AddToResponeInvoker(new ResponeHandle(getNoticeInfoRespone), "a");
            //最终调用Service.RequestAction函数
            base.RequestAction("InitService", "getNoticeInfo", theInBuffer, out outBuffer);
        }
        catch (Exception) { }
    }


    /// <summary>
    /// 检测版本
    /// </summary>
    /// <param name="obj">为Hashtable类型</param>
    public void CheckVersionAction(object obj)
    {
        try
        {
            Hashtable objTable = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable outBuffer = new Hashtable();
            Hashtable theInBuffer = new Hashtable();
            // The value at key "0" is sent as a string under integer key 0.
            theInBuffer.Add(0, objTable["0"].ToString());
            //增加响应
            this.AddToResponeInvoker(new ResponeHandle(CheckVersionRespone), "a");
            //最终调用Service.RequestAction函数
            base.RequestAction("InitService", "checkVersion", theInBuffer, out outBuffer);
        }
        catch (Exception) { }

    }


    /// <summary>
    /// 进入游戏也即为检测版本，登录服务器2步操作
    /// </summary>
    /// <param name="e"></param>
    void LogInGateServerEvent(NotifyArgs e)
    {
        // e is cast with as. A successful RetType starts LoginGameServerCommand, and a failure
        // does nothing.
        ReturnRetErrorEventArgs retError = e as ReturnRetErrorEventArgs;
        if (retError.RetType == RET_TYPE.SUCESS)
        {
            
            new LoginGameServerCommand().Excute();
            
        }
        else
        {
            //进入登陆服务器不应该弹出错误对话框
        }
    }
    /// <summary>
    /// 注册事件处理（创建需要侦听的事件类型以及对应事件的处理函数）
    /// </summary>
    protected override void RegisterEventHandler()
    {
        //登录服务器成功，事件为开始进行预加载
        this.AddEventHandler(NotifyEventTypes.ActionLoginGateServer.ToString(), new NotifyManager.StandardDelegate(LogInGateServerEvent));
    }
}
