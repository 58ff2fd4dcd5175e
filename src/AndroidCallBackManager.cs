/*
 * Receives string callbacks from the native Android layer and turns them into notifier events, or
 * into UI notices. Start hands the native share API this GameObject's name and the method name
 * "CallBackFuntion". Each handler takes a single string, and several of them forward that raw
 * string as the JsonResult of an SDKReturnEventArgs.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
public class AndroidCallBackManager :View {
    [DllImport ("__Internal")]
    private static extern void InitCallBackObj(string callBackObj,string callBackFunctionName);

    void Start () {
      // "CallBackFuntion" must match the method name below; renaming that method without changing
      // this string breaks the link.
      AndroidNet_ShareApi.Instance.Init(gameObject.name,"CallBackFuntion");
    }


    private void LoginIAroundSucessCallBack(string userId)
    {
        
        // The id is stored before the event is raised, so listeners can already read
        // Galobaldata.Instance.Userid.
        Galobaldata.Instance.Userid = userId;
        RaiseEvent(NotifyEventTypes.ActionLoginIAroundSucess.ToString(), null);
    }
    private void GetIAroundUserDetailSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetIAroundUserDetailSucess.ToString(), null);
    }
    private void GetIAroundFriendSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetIAroundFriendSucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }
    private void GetIAroundGetNearUserSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetNearbySucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }
    private void InviteUserUserSucessCallBack(string result) { 
        
    }
    private void IAroundPayCompleteCallBack(string result)
    {
        
    }
    private void IAroundPayFailedCallBack(string result) { 
        
    }
    private void GetNearTopUserListSucessCallBack(string result) {
        RaiseEvent(NotifyEventTypes.ActionGetNearTopUserListSucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }
    private void uploadPointSucessCallBack(string result) { 
        
    }
    private void CreateOrderSucessCallBack(string result) {
        
    }
    private void CallBackFuntion(string msg)
    {
       
        // Shows the message as a tip, then closes both the share notice and the loading notice.
        SceneManager.UITip(msg);
        SceneManager.UINotice(UINoticeStatus.CloseShare, string.Empty, string.Empty);
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
    }

    //CallBack
    private void ZhuoZhiPay(string code)
    {
        // The input must contain at least one '@'. The part before it becomes code and the next
        // part becomes msg, so "1@fail@x" gives code "1" and msg "fail".
        string[] result = code.Split('@');

        RaiseEvent(NotifyEventTypes.ActionRMBPayComplete.ToString(), new RMBPayCompleteArgs() { code = result[0], msg = result[1] });
    }
}
