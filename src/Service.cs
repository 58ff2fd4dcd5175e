using System;
using System.Collections;
using System.Text;
using System.Threading;
using UnityEngine;
using GameNet.GameNetSender;
using System.Security.Cryptography;
/// <summary>Service
/// </summary>
public abstract class Service : Notifier
{
    /// <summary>初次进入
    /// 
    /// </summary>
    public static bool HasLoadNetData = false;
    protected static int LoginFailedTime = 0;
    
    protected static ResponeHandle responseHandel = null;
    protected static string itemId = string.Empty;
    
    protected static string Uid = string.Empty;
    protected static string Sid = string.Empty;
    private static string m_secret = string.Empty;
    /// <summary>
    /// Computed on first read and then cached. The trimmed constant is MD5-hashed and written as
    /// lowercase hex without dashes; that hex text is hashed again and hex-encoded, giving a
    /// 32-character string.
    /// </summary>
    protected static string Secret
    {
        get
        {
            if (m_secret == string.Empty)
            {
                byte[] first = System.Text.Encoding.Default.GetBytes("YOUR_APP_SECRET".Trim());
                MD5 md5Service = new MD5CryptoServiceProvider();
                byte[] firstMd5 = md5Service.ComputeHash(first);
                byte[] second = System.Text.Encoding.Default.GetBytes(BitConverter.ToString(firstMd5).Replace("-", string.Empty).ToLower());
                byte[] secondMd5 = md5Service.ComputeHash(second);
                m_secret = BitConverter.ToString(secondMd5).Replace("-", string.Empty).ToLower();
            }
            return m_secret;
        }
    }

    public Service()
    {
        RegisterEventHandler();
    }
   
    /// <summary>
    /// Packs the strings under int keys 0–6, leaving unused ones as "", and calls the handler
    /// synchronously on the current thread.
    /// </summary>
    public void Request(ParameterizedThreadStart theHandle, string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "",string value6 = "" ,string value7 = "")
    {
        Hashtable value = new Hashtable();
        value.Add(0, value1);
        value.Add(1, value2);
        value.Add(2, value3);
        value.Add(3, value4);
        value.Add(4, value5);
        value.Add(5, value6);
        value.Add(6, value7);

        theHandle(value);

    }

    /// <summary>注册网络事件
    /// 
    /// </summary>
    protected abstract void RegisterEventHandler();

   
    /// <summary>线程
    /// 
    /// </summary>
    /// <param name="act"></param>
    /// <param name="obj"></param>
    protected void MyStartThread(ParameterizedThreadStart act, object obj)
    {
        // Starts a new thread for every call.
        Thread aThread = new Thread(act);
        aThread.Start(obj);
    }
    /// <summary>请求 内部
    /// 
    /// </summary>
    /// <param name="Service"></param>
    /// <param name="actionName"></param>
    /// <param name="paramTable"></param>
    /// <param name="webCallTable"></param>
    protected void RequestAction(string Service, string actionName, Hashtable paramTable, out Hashtable webCallTable)
    {
        // The request is only started here; webCallTable is always null, and the reply goes to the
        // handler registered through AddToResponeInvoker.
        WwwRequestAction(Service, actionName, paramTable);       
        webCallTable = null;
    }

    /// <summary>联网 Unity
    /// 
    /// </summary>
    /// <param name="Service"></param>
    /// <param name="actionName"></param>
    /// <param name="paramTable"></param>
    protected void WwwRequestAction(string Service, string actionName, Hashtable paramTable)
    {

        WWWForm form = new WWWForm();
        form.AddField("channel", Channel.Jufeng);   
        form.AddField("Uin", Uid);
        form.AddField("Sid", Sid);
        form.AddField("Secret", Secret);
        form.AddField("service", Service);
        form.AddField("action", actionName);
        form.AddField("key", PlayerSetting.UserKey);
        form.AddField("params", JsonConvertor<Hashtable>.Object2Json(paramTable));
        form.AddField("from", "android");
        // The "WWW" prefab loaded from Resources must carry a WwwRequest component. Each request
        // gets its own GameObject, which WwwRequest destroys when it finishes.
        GameObject theRequest = Instantiate(Resources.Load("WWW")) as GameObject;
        WwwRequest myRequest = theRequest.GetComponent<WwwRequest>();

        Hashtable header = new Hashtable();
        // A Cookie header is added only when Sid is set, and WwwRequest picks its WWW constructor
        // by whether this header exists.
        if (!string.IsNullOrEmpty(Sid))
        {
            header.Add("Cookie", "PHPSESSID=" + Sid);
        }
        
        // Passes whatever handler and id were registered last.
        myRequest.Request(form, responseHandel, itemId,header);
    }

    /// <summary>Unity
    /// 
    /// </summary>
    /// <param name="commondResponseHandle"></param>
    /// <param name="ItemID"></param>
    protected void AddToResponeInvoker(ResponeHandle commondResponseHandle, string ItemID)
    {
        responseHandel = commondResponseHandle;
        itemId = ItemID;
    }
}
