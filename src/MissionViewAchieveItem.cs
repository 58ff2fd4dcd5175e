/*
 * Drives one achievement row in a list. SetData copies the name, description and diamond reward
 * count from MyData into the labels, then shows exactly one of three state objects: claim, claimed
 * or not reached. Each time the row is enabled it waits 0.1 seconds, renames its GameObject from
 * SortIndex and rebinds. Clicking claim sets m_activeFlag and sends a reward request through the
 * task model. Every row registers the same gift-received handler in Awake, so the flag makes only
 * the clicked row switch to claimed.
 */
using UnityEngine;

/// <summary>
/// 成就项
/// </summary>
public class MissionViewAchieveItem : View
{
    //图标
    public UISprite Icon;
    //成就名
    public UILabel MissionName;
    //成就描述
    public UILabel MissionDes;
    //数量
    public UILabel NumLabel;

    //领取
    public GameObject GetObj;
    //已领取
    public GameObject GotObj;
    //未达成
    public GameObject NoReachObj;

    //数据
    public AchiData MyData;
    //激常标志
    private bool m_activeFlag = false;

    public void SetData()
    {
        // Rebinding clears any pending claim, so a gift event arriving later does not flip this
        // row.
        m_activeFlag = false;
        //成就名
        MissionName.text = MyData.Name;
        //描述
        MissionDes.text = MyData.Description;
        //图标
        if (MyData.RewardDiamonds == 1)
        {
            Icon.spriteName = "icon_zuanshi";
        }
        else if (MyData.RewardDiamonds == 2)
        {
            Icon.spriteName = "icon_zuanshi";
        }
        else
        {
            Icon.spriteName = "icon_zuanshi";
        }
        //数量
        NumLabel.text = MyData.RewardDiamonds.ToString();
        //状态
        if (MyData.IsAchieve)
        {
            // An achieved row shows claimed or claim depending on IsCollect; a row that is not
            // achieved ignores IsCollect.
            if (MyData.IsCollect)
            {
                GotObj.SetActive(true);
                NoReachObj.SetActive(false);
                GetObj.SetActive(false);
            }
            else
            {
                GetObj.SetActive(true);
                GotObj.SetActive(false);
                NoReachObj.SetActive(false);
            }
        }
        else
        {
            NoReachObj.SetActive(true);
            GetObj.SetActive(false);
            GotObj.SetActive(false);
        }
    }

    #region View
    private void Awake()
    {
        // Registered once per instance in Awake, so the handler survives the row being disabled
        // and re-enabled.
        AddEventHandler(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), GetAchievementSucess);
    }

    private void OnEnable()
    {
        StartCoroutine(Sort());
    }

    private System.Collections.IEnumerator Sort()
    {
        yield return new WaitForSeconds(0.1f);
        // Zero-pads to two digits, e.g. SortIndex 7 gives the name "07" while 12 gives "12".
        if (MyData != null)
        {
            if (MyData.SortIndex < 10)
            {
                name = "0" + MyData.SortIndex.ToString();
            }
            else
            {
                name = MyData.SortIndex.ToString();
            }
            SetData();
        }
    }
    #endregion

    #region Private
    /// <summary>
    /// 按钮事件
    /// </summary>
    private void OnGetButtonClick()
    {
        m_activeFlag = true;
        // The reward ID goes out as a string; the UI changes only when
        // ActionRecieveAchievementGift arrives.
        ObjectManager.MyTaskModel.RqtGetAchiReward(MyData.AchiID.ToString());
    }
    #endregion

    #region EventHandle
    private void GetAchievementSucess(NotifyArgs e)
    {
        // Every row receives the event; only the row whose button was pressed has the flag set.
        if (m_activeFlag)
        {
            GetObj.SetActive(false);
            GotObj.SetActive(true);
        }
    }
    #endregion
}
