/*
 * Runs one server POST as a coroutine on its own GameObject and turns the reply into a RET_TYPE
 * for the caller's handler. A JSON "ret" of 0 means success, other values go through
 * ErrorType.CheckRetType, and a missing "ret" gives ERROR_NO_RET. A transport error while offline
 * reports ERROR_NO_DATA. A transport error while online pauses the game and offers a retry.
 */
using UnityEngine;
using System.Collections;
using GameNet.GameNetSender;
using System.Collections.Generic;
using System;
using System.Threading;

public class WwwRequest : MonoBehaviour
{
    private const string SERVER_URL = "http://api.game.example/index.php";

    private const string GATE_SERVER_URL = "http://api.game.example/index.php";
    public string RequestName;
    public void Request(WWWForm form, ResponeHandle response, string itemID, Hashtable header)
    {
           
        StartCoroutine(StartRequest(form, response, itemID, header));
    }
    IEnumerator StartRequest(WWWForm form, ResponeHandle response, string itemID, Hashtable header)
    {
        WWW client;
        // Without a cookie the WWWForm is posted as is; with one, the raw form bytes are sent with
        // the given header table.
        if (header["Cookie"] == null)
        {
            client = new WWW(SERVER_URL, form);
        }
        else
        {
            client = new WWW(SERVER_URL, form.data, header);
        }
        yield return client;
        // The body is decoded before the error check, so on an error the handler receives whatever
        // this decode produced.
        Hashtable responseHashtable = JsonConvertor<Hashtable>.Json2Object(client.text);
        RET_TYPE type;

        if (client.error == null)
        {
            if (responseHashtable.ContainsKey("ret"))
            {
                // For example, a "ret" of "0" gives SUCESS, and "3" gives the result of
                // CheckRetType(3).
                int ret = Int32.Parse(responseHashtable["ret"].ToString());
                if (ret == 0)
                {
                    type = RET_TYPE.SUCESS;
                }
                else
                {
                    type = ErrorType.CheckRetType(ret);
                }
            }
            else
            {
                type = RET_TYPE.ERROR_NO_RET;
            }
            if (response != null)
            {
                response(itemID, responseHashtable, type);
            }
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            Destroy(gameObject);
        }
        else {
            type = RET_TYPE.ERROR_NO_DATA;
            // Offline: the handler gets ERROR_NO_DATA and this object is destroyed, as on success.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SceneManager.ShowToast(string.Empty, "网络异常，请检查网络");
                
                if (response != null)
                {
                    response(itemID, responseHashtable, type);
                }
                SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
                Destroy(gameObject);
            }
            else {
                SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
                // Online: the game is paused with timeScale 0 and this object is kept. OK restarts
                // the same request on it and resumes the game; Cancel only resumes, and the
                // handler is not called.
                Time.timeScale = 0;
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() => { Request(form, response, itemID, header); Time.timeScale = 1; }), new CancelButton(() => { Time.timeScale = 1; }), "服务器连接失败是否重试", "连接失败");
            }
        }
        
    }
}
/// <summary>
/// Holds one queued request for RequestInvoker.DO: how to run it, what to run, and its argument.
/// </summary>
public struct RequestHandlerData
{
    /// <summary>线程
    /// 
    /// </summary>
    public StartThread StartThread { get; set; }
    /// <summary>请求
    /// 
    /// </summary>
    public ParameterizedThreadStart RequestHandle { get; set; }
    /// <summary>参数
    /// 
    /// </summary>
    public object Values { get; set; }
}
/// <summary>
/// Holds one finished reply for ResponeInvoker.DO; the three values are passed to ResponeHandle in
/// the order ItemID, RequestHT, NetRET.
/// </summary>
public struct ResponeHandlerData
{
    /// <summary>异常时
    /// 
    /// </summary>
    public ResponeHandle ResponeHandle { get; set; }
    public RET_TYPE NetRET { get; set; }
    public string ItemID { get; set; }
    public Hashtable RequestHT { get; set; }
}
