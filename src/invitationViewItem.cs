/*
 * Shows one nearby-player or friend row with an invite button and a downloaded avatar. SetItemData
 * fills the labels from m_myData and enables the button only when inviteflag is "0".
 * LoadAvatarPicture queues the download, and PicLoadOKHandle applies the picture whose name equals
 * the row's SNS ID.
 */
using UnityEngine;

/// <summary>
/// 主体界面（邀请好友，查看附近的人）
/// </summary>
public class invitationViewItem : View
{

	/// <summary>
	/// 主体界面（邀请好友，查看附近的人）信息
	/// </summary>
	public NearByPlayerData m_myData;

	/// <summary>
	/// 标识编号
	/// </summary>
	public UILabel m_rankLabel;

	/// <summary>
	/// 邀请按钮
	/// </summary>
	public UIButton button;

	/// <summary>
	/// 名称
	/// </summary>
	public UILabel m_nameLabel;

	/// <summary>
	/// 头像
	/// </summary>
	public UITexture m_avatar;

	/// <summary>
	/// 是否有监听
	/// </summary>
	public bool hasRegist
	{
		get;
		set;
	}

	private bool m_bLoadAvatarPic = false;

	public void SetItemData()
	{
		if (m_myData != null)
		{
			m_rankLabel.text = m_myData.id.ToString();
			m_nameLabel.text = m_myData.name;
			button.isEnabled = m_myData.inviteflag == "0" ? true : false;
		}
	}

	public void LoadAvatarPicture()
	{
		// Once this row's avatar has arrived, further calls send no new request.
		if (!m_bLoadAvatarPic)
		{
            AssetLoadingManager.Instance.AddPicLoading(m_myData.SNSID, m_myData.iconAddr);
		}
	}

	private void OnEnable()
	{
		//注册监听事件
		if (!hasRegist)
		{
			RegistEvent();
			hasRegist = true;
		}
	}

	/// <summary>
	/// 注册事件
	/// </summary>
	private void RegistEvent()
	{
		AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
	}

	private void PicLoadOKHandle(NotifyArgs e)
	{
		PicLoadOKArgs args = e as PicLoadOKArgs;
		if (args.Name == m_myData.SNSID)
		{
			m_avatar.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_myData.SNSID];
			m_bLoadAvatarPic = true;
		}
	}

	private void OnInvitationButtonClick()
	{
		// SNSID must parse as a long, or long.Parse throws before the invite call.
		AndroidNet_IAroundApi.Instance.InviteUser(long.Parse(m_myData.SNSID));
	}
}
