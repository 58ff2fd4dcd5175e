/*
 * Shows one nearby player's row. SetItemData copies rank, score, name and distance into labels and
 * does nothing while m_myData is null. LoadAvatarPicture queues the avatar download by SNSID and
 * address. PicLoadOKHandle, registered on first enable, shows the texture when the loaded name
 * matches this player's SNSID, so m_myData must be assigned before either call.
 */
using UnityEngine;


/// <summary>
/// 附近的人界面的item，脚本挂载在CycleButton上
/// </summary>
public class NearByViewItem : View
{
    public NearByPlayerData m_myData;                   // 玩家数据
    public UILabel m_rankLabel;                         // 玩家名次
    public UILabel m_scoreLabel;                        // 玩家分数
    public UILabel m_nameLabel;                         // 玩家名字
    public UILabel m_distanceLabel;                     // 玩家距离
    public UITexture m_avatar;                          // 玩家头像

    private bool m_bLoadAvatarPic = false;              // 是否加载头像

    /// <summary>
    /// 设置玩家的Data
    /// </summary>
    public void SetItemData()
    {
        if (m_myData != null)
        {
            // The id field is what appears as the rank.
            m_rankLabel.text = m_myData.id.ToString();
            // N0 adds group separators and no decimals, e.g. 12345 becomes "12,345" under an
            // English culture.
            m_scoreLabel.text = m_myData.score.ToString("N0");
            m_nameLabel.text = m_myData.name;
            // The distance is followed by a fixed suffix, e.g. 50 becomes "50米之內".
            m_distanceLabel.text = m_myData.distance.ToString() + "米之內";
        }
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    public void LoadAvatarPicture()
    {
        // 是否加载头像
        if (!m_bLoadAvatarPic)
        {
            // 加载玩家头像
            AssetLoadingManager.Instance.AddPicLoading(m_myData.SNSID, m_myData.iconAddr);
        }
    }

    /// <summary>
    /// OnEnable的时候注册事件
    /// </summary>
    void OnEnable()
    {
        // 注册事件
        if (!hasRegist)
        {
            // hasRegist is an auto-property that starts false, so only the first enable registers
            // the handler.
            RegistEvent();

            hasRegist = true;
        }
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    private void RegistEvent()
    {
        // 头像加载成功
        this.AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }

    #region Event Handlers
    public bool hasRegist { get; set; } 
    #endregion

    /// <summary>
    /// 头像加载成功的逻辑
    /// </summary>
    /// <param name="e">参数</param>
    private void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs args = e as PicLoadOKArgs;

        // 设置头像
        if (args.Name == m_myData.SNSID)
        {
            // 头像设置为加载完的Icon
            m_avatar.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_myData.SNSID];
            // Stops later LoadAvatarPicture calls from queueing another download.
            m_bLoadAvatarPic = true;
        }
    }
}
