// Stand-ins of the Android plug-ins that the game calls (the share SDKs, the iAround SDK and the
// ZhuoZhi SMS billing SDK). There is no device: each call answers through the callback
// object that the game registered with AndroidNet_ShareApi.Init, in the next frame, as the
// plug-ins answer through UnitySendMessage. SMS billing always answers unpaid.
using UnityEngine;

public class AndroidNet_ShareApi
{
    private static AndroidNet_ShareApi m_instance = new AndroidNet_ShareApi();
    public static AndroidNet_ShareApi Instance { get { return m_instance; } }

    /// <summary>Name of the object that receives the plug-ins' answers.</summary>
    public string CallBackObject { get; private set; }
    public string CallBackMethod { get; private set; }

    public void Init(string gameObjectName, string callBackFunctionName)
    {
        CallBackObject = gameObjectName;
        CallBackMethod = callBackFunctionName;
    }

    public void ShowTips(string title, string message)
    {
        Debug.Log("[android] tips: " + title + " " + message);
    }

    public void ShareSinaWeibo(string text, string imagePath) { Share("Sina Weibo", text); }
    public void ShareTencentWeibo(string text, string imagePath) { Share("Tencent Weibo", text); }
    public void ShareQQZone(string text, string imagePath) { Share("QQ Zone", text); }
    public void ShareIAround(string text) { Share("iAround", text); }

    private void Share(string platform, string text)
    {
        Debug.Log("[android] share to " + platform + ": " + text);
        SendToGame(CallBackMethod, "分享成功");
    }

    /// <summary>
    /// Calls a method of the registered callback object in the next frame, as UnitySendMessage
    /// delivers a plug-in's answer.
    /// </summary>
    public void SendToGame(string method, string message)
    {
        if (m_postman == null)
        {
            GameObject go = new GameObject("AndroidPlugins");
            Object.DontDestroyOnLoad(go);
            m_postman = go.AddComponent<AndroidPostman>();
        }
        m_postman.Letters.Enqueue(new string[] { CallBackObject, method, message });
    }

    private AndroidPostman m_postman;
}

/// <summary>Delivers the plug-ins' answers to the game, one frame after they were sent.</summary>
public class AndroidPostman : MonoBehaviour
{
    public System.Collections.Generic.Queue<string[]> Letters = new System.Collections.Generic.Queue<string[]>();

    void Update()
    {
        int count = Letters.Count;
        for (int i = 0; i < count; i++)
        {
            string[] letter = Letters.Dequeue();
            GameObject receiver = letter[0] == null ? null : GameObject.Find(letter[0]);
            if (receiver != null)
            {
                receiver.SendMessage(letter[1], letter[2]);
            }
        }
    }
}

public class AndroidNet_IAroundApi
{
    private static AndroidNet_IAroundApi m_instance = new AndroidNet_IAroundApi();
    public static AndroidNet_IAroundApi Instance { get { return m_instance; } }

    /// <summary>The device's iAround account: a plain local user.</summary>
    public long UserId = 990211;

    public void LoginIAround()
    {
        Debug.Log("[android] iAround sign-in: user " + UserId);
        AndroidNet_ShareApi.Instance.SendToGame("LoginIAroundSucessCallBack", UserId.ToString());
    }

    public void GetUserDetail(long userId)
    {
        AndroidNet_ShareApi.Instance.SendToGame("GetIAroundUserDetailSucessCallBack", "{\"userid\":" + userId + "}");
    }

    public void InviteUser(long userId)
    {
        AndroidNet_ShareApi.Instance.SendToGame("InviteUserUserSucessCallBack", userId.ToString());
    }
}

public class AndroidZhuoZhiBuyApi
{
    public static AndroidZhuoZhiBuyApi Instance { get; set; } = new AndroidZhuoZhiBuyApi();

    /// <summary>Answers "code@msg" through ZhuoZhiPay; without a carrier the payment never completes.</summary>
    public virtual void Pay(string payId)
    {
        Debug.Log("[android] SMS pay " + payId + ": not paid");
        AndroidNet_ShareApi.Instance.SendToGame("ZhuoZhiPay", "1001@支付失败");
    }
}
