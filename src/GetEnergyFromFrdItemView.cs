/*
 * Shows one friend row in the ask-for-energy list, with a button whose label, sprite and collider
 * mark whether the friend can still be asked. SetData fills the row and looks up the friend's SNS
 * ID and picture address in the friend model. LoadPicture then queues a download, and
 * PicLoadOKHandle applies the texture once the picture arrives. OnEnable must run before SetData,
 * SetDisableClick or SetHasAsked, because m_collider is fetched there.
 */
using UnityEngine;

/// <summary>
/// 获取好友精力列表子项
/// </summary>
public class GetEnergyFromFrdItemView : View
{
	/// <summary>
	/// 好友名称
	/// </summary>
	public UILabel m_friendName;

	/// <summary>
	/// 好友索要请求回复内容
	/// </summary>
	public UILabel m_content;

	/// <summary>
	/// 点击按钮
	/// </summary>
	public GameObject m_clickButton;

	/// <summary>
	/// 按钮上的内容
	/// </summary>
	public UILabel m_clickButtonLabel;

	/// <summary>
	/// 玩家头像
	/// </summary>
	public UITexture m_playerIcon;

	/// <summary>
	/// 按钮背景板
	/// </summary>
	public UISprite m_buttonBG;

    public GameObject HideGroup;

	public AskFriendData m_myData;

	private bool m_bRegistEvent;
	private string m_SNSID = string.Empty;
	private string m_iconAdress = string.Empty;

	private bool m_bLoadPicture = false;

	private BoxCollider m_collider;

	public void SetData(int index, AskFriendData data)
	{
		m_myData = data;
		m_friendName.text = m_myData.friendName;
		m_content.text = m_myData.content;
		m_clickButtonLabel.text = "索要";//点击索要
		m_collider.enabled = true;
		// The object name holds the list index until SetHasAsked renames it.
		this.transform.name = index.ToString();
		m_buttonBG.spriteName = "btn_goumai";
		m_clickButtonLabel.effectColor = new Color((float)(43.0f / 255.0f), (float)(110.0f / 255.0f), (float)(15.0f / 255.0f), 1);
		// The model keeps friend IDs as strings, so the numeric friendID is compared through
		// ToString.
		FriendData tempFriend = ObjectManager.MyFrdModel.FrdList.Find(userId => userId.FriendID == m_myData.friendID.ToString());
		// Reset so that a reused row asks for the new friend's picture instead of keeping the
		// previous friend's flag.
		m_bLoadPicture = false;
		// With no matching friend, the SNS ID and icon address are cleared.
		if (tempFriend != null)
		{
			m_SNSID = tempFriend.SNSID;
			m_iconAdress = tempFriend.PictureURL;
		}
		else
		{
			m_SNSID = string.Empty;
			m_iconAdress = string.Empty;
		}
	}

	/// <summary>
	/// 设置点击索要按钮为无效
	/// </summary>
	public void SetDisableClick()
	{
		m_collider.enabled = false;
	}

	public void SetHasAsked()
	{
		this.transform.name = "BeAsked";
		m_clickButtonLabel.text = "已索要";
		m_collider.enabled = false;
		m_buttonBG.spriteName = "btn_lansegoumai";
		m_clickButtonLabel.effectColor = new Color(0, (float)(126.0 / 255.0), (float)(131.0 / 255.0), 1);
	}

	public void LoadPicture()
	{
		if (!m_bLoadPicture)
		{
			AssetLoadingManager.Instance.AddPicLoading(m_SNSID, m_iconAdress);
		}
	}

	private void OnEnable()
	{
		if (!m_bRegistEvent)
		{
			m_collider = m_clickButton.GetComponent<BoxCollider>();
			RegistEvent();
			m_bRegistEvent = true;
		}
	}

	/// <summary>
	/// 网络图片加载完成
	/// </summary>
	/// <param name="e"></param>
	private void PicLoadOKHandle(NotifyArgs e)
	{
		PicLoadOKArgs args = e as PicLoadOKArgs;
		// Every row receives each picture-loaded event, so only the row whose SNS ID matches takes
		// the texture.
		if (args.Name == m_SNSID)
		{
			m_playerIcon.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_SNSID];
			m_bLoadPicture = true;
		}
	}

	/// <summary>
	/// 注册监听
	/// </summary>
	private void RegistEvent()
	{
		AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
	}
}
