/*
 * Shows one avatar's details with a select-or-buy button and sends the matching request to
 * MyPkgModel. SetData must run before the button or the refresh handler, because both read the
 * stored m_data; UseAvatarEvent re-runs SetData with that same data to redraw the panel.
 */
using System;
using UnityEngine;

public class AvartarPreviewView : View
{
    #region UI控件
    public UILabel DetailLable;
    public UIButton SelectButton;
    public UILabel CanBuyDetailLable;
    #endregion

    #region 变量
    private AvatarData m_data;
    private bool hasRegist;
    #endregion


    #region 函数
    private void OnEnable()
    {
        // hasRegist limits handler registration to the first enable, so re-enabling the panel does
        // not register the handlers twice.
        if (!hasRegist)
        {
            RigistEventHandllers();
            hasRegist = true;
        }
    }

    public void SetData(AvatarData data)
    {
        CanBuyDetailLable.text = string.Empty;
        DetailLable.text = data.AvatarDetail;
        m_data = data;  
        SelectButton.gameObject.SetActive(true);
        if (data.IsOwn)
        {
            SelectButton.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "选择";
        }
        else
        {
            SelectButton.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "购买";
        }
        // The two checks below run in order, so an avatar in use shows the equipped text even if
        // its level is also too high; for example, NeedLevel 10 with player Level 5 shows the
        // unlock text and hides the button.
        if (m_data.NeedLevel > ObjectManager.MyPkgModel.Level)
        {
            CanBuyDetailLable.text = "等级" + m_data.NeedLevel + "解锁";
            SelectButton.gameObject.SetActive(false);
        }
        if (data.IsUsing)
        {
            CanBuyDetailLable.text = "已装配";
            SelectButton.gameObject.SetActive(false);
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
    }

    private void MySelectButton()
    {
        // Ownership is checked before level, so an owned avatar can be selected at any player
        // level.
        if (m_data.IsOwn)
        {
            ObjectManager.MyPkgModel.RqtSelectAvatar(m_data.AvatarID.ToString());
        }
        else if (m_data.NeedLevel > ObjectManager.MyPkgModel.Level)
        {
            // The localized template has its "{0}" replaced with the required level.
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.BuyItemNeedsLevel_LevelNum).Replace("{0}", m_data.NeedLevel.ToString()));
        }
        else
        {
            ObjectManager.MyPkgModel.RqtBuyItem(m_data.AvatarID.ToString(), string.Empty);

        }
    }

    private void UseAvatarEvent(NotifyArgs e)
    {
        SetData(m_data);
    }
    #endregion

    #region  注册监听
    private void RigistEventHandllers()
    {

    }
    #endregion

}
