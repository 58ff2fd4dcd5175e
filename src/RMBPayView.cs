/*
 * Real-money pay prompt: SetData shows the notice text and puts the price into the fee message,
 * and OK hides the prompt and starts payment. On completion code "2000", the caller's MyOKButton
 * callback runs.
 */
using System;
using UnityEngine;

public class RMBPayView : View
{
    public RMBPayPopOutArgs _RMBNoticePopOutArgs;
    public UILabel Message;
    public UILabel Text;

    public void SetData()
    {
        Text.text = _RMBNoticePopOutArgs.NoticeText;
        Message.text = String.Format("点击确定即以发送短信方式购买，信息费{0}元，统一由运营商代收，(不含通信费，客服电话 000-00000000)", _RMBNoticePopOutArgs.Price);
    }

    private void MyOKButton()
    {
        // The handler is added before Pay so the result is heard; it removes itself so one payment
        // triggers one callback.
        AddEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);
        gameObject.SetActive(false);
        AndroidZhuoZhiBuyApi.Instance.Pay(_RMBNoticePopOutArgs.PayID);
    }

    private void MyCancelButton()
    {
        gameObject.SetActive(false);
    }

    private void RMBPayCompleteHandle(NotifyArgs args)
    {
        RemoveEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);
        RMBPayCompleteArgs rmbArgs = args as RMBPayCompleteArgs;
        if (rmbArgs.code == "2000")
        {
            _RMBNoticePopOutArgs.MyOKButton();
        }
        else
        {
            SceneManager.ShowToast(string.Empty, rmbArgs.msg);
        }
    }
}
