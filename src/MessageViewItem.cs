/*
 * Shows one mailbox entry. SetData stores the MessageData and fills the content label. For the
 * four system-reward types it hides the player portrait, shows the reward sprite and sets the
 * button text. It then looks up the sender in the friend list to remember that friend's SNSID and
 * picture URL. LoadPicture queues a portrait download with those values, and PicLoadOKHandle,
 * registered on first enable, applies the downloaded texture when the loaded name matches the
 * stored SNSID, so SetData has to run before LoadPicture.
 */
using System;
using UnityEngine;

/// <summary>
/// 信箱单个物体
/// </summary>
public class MessageViewItem : View
{
    public UILabel m_senderName;                        // 玩家名字
    public UILabel m_emailContent;                      // 邮件内容
    public GameObject m_clickButton;                    // 点击领取按钮Object
    public UILabel m_buttonLabel;                       // 按钮文字
    public UITexture m_playerIcon;                      // 玩家头像的Texture
    public int index;                                   // 当前Index
    public MessageData m_myData;                        // 玩家数据
    public UISprite spriteIcon;                         // 系统奖励图标icon

    private bool m_bRegistEvent = false;                // 是否绑定事件
    private string m_SNSID = string.Empty;              // 玩家SNSID
    private string m_iconAdress = string.Empty;         // 玩家头像地址
    private bool m_bLoadPicture = false;                // 是否加载过图片

    /// <summary>
    /// 被激活的时候
    /// </summary>
    void OnEnable()
    {
        // OnEnable fires every time the item is shown again, so without this flag the load handler
        // would be added once per activation.
        if (!m_bRegistEvent)
        {
            RegistEvent();

            m_bRegistEvent = true;
        }
    }

    /// <summary>
    /// 设置消息ItemData
    /// </summary>
    /// <param name="data">消息数据</param>
    /// <param name="index">当前Index</param>
    public void SetData(MessageData data, int index)
    {
        // 设置Index
        this.index = index;

        // 设置Message的内容
        m_myData = data;
        // The content is set for every type, but the switch below only changes name, icons and
        // button for reward types; other types keep whatever those widgets showed before.
        m_emailContent.text = m_myData.Contents;

        // 根据邮件类型，设置不同的显示
        switch (data.Type)
        {
            // 系统普通金币奖励
            case MessageBoxType.BeGaveEggBySystem :
                // Egg and coin rewards end with the same sprite; only the cream and diamond cases
                // choose different ones.
                SetIconAndButton();
                spriteIcon.spriteName = "icon_jinbi";
                break;

            // 系统骰子币金币奖励
            case MessageBoxType.BeGaveCoinBySystem :
                SetIconAndButton();
                spriteIcon.spriteName = "icon_jinbi";
                break;

            // 系统精华奖励
            case MessageBoxType.BeGaveCreamBySystem :
                SetIconAndButton();
                spriteIcon.spriteName = "icon_jinghua";
                break;

            // 系统钻石奖励
            case MessageBoxType.BeGaveDiamondBySystem :
                SetIconAndButton();
                spriteIcon.spriteName = "icon_zuanshi";
                break;

            default :
                break;
        }

        // 查找Message的玩家头像
        FriendData FrdData = ObjectManager.MyFrdModel.FrdList.Find((userId) =>
        {
            // FriendID is a string, so the message ID is converted to a string for the comparison;
            // Find returns the first match, or null when the sender is not a friend.
            return (userId.FriendID == m_myData.ID.ToString());
        });

        // Reset on every SetData so an item rebound to a new message loads the new sender's
        // portrait instead of keeping the previous state.
        m_bLoadPicture = false;

        if (FrdData != null)
        {
            m_SNSID = FrdData.SNSID;
            m_iconAdress = FrdData.PictureURL;
        }
        else
        {
            // Clearing both stops a reused item from requesting or matching the previous sender's
            // portrait.
            m_SNSID = string.Empty;
            m_iconAdress = string.Empty;
        }
    }

    /// <summary>
    /// 当奖励类型的items被创建的时候，设置Icon和Button显示内容
    /// </summary>
    private void SetIconAndButton()
    {
        // 设置玩家名字为空
        m_senderName.text = string.Empty;

        // 设置playericon不激活
        m_playerIcon.gameObject.SetActive(false);

        // 设置系统牌子icon激活
        spriteIcon.gameObject.SetActive(true);

        // 按钮上显示为"领取"
        m_buttonLabel.text = "领取";
    }

    /// <summary>
    /// 清理空间
    /// </summary>
    public void SetDisabel()
    {
        // Only hides the GameObject; the stored data stays, so a later SetData can reuse the item.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    public void LoadPicture()
    {
        // Until the matching texture arrives, each call queues another request with the manager;
        // once loaded, calls do nothing.
        if (!m_bLoadPicture)
        {
            // 加载Message玩家的头像
            AssetLoadingManager.Instance.AddPicLoading(m_SNSID, m_iconAdress);
        }
    }

    /// <summary>
    /// 头像加载成功的逻辑
    /// </summary>
    /// <param name="e">参数</param>
    private void PicLoadOKHandle(NotifyArgs e)
    {
        // Every item receives every ActionPicLoadOK event, and the name check below keeps only the
        // one for this sender.
        PicLoadOKArgs args = e as PicLoadOKArgs;

        // 设置头像
        if (args.Name == m_SNSID)
        {
            // 头像设置为加载完的Icon
            m_playerIcon.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_SNSID];
            // Marks the portrait as loaded so later LoadPicture calls stop queueing requests.
            m_bLoadPicture = true;
        }
    }

    #region 绑定事件
    /// <summary>
    /// 绑定事件
    /// </summary>
    private void RegistEvent()
    {
        // 头像加载成功
        this.AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
    #endregion
}
