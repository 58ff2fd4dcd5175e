using UnityEngine;

/// <summary>
/// 邀请好友，查看附近的人展示界面
/// </summary>
public class invitationView : MonoBehaviour
{

	/// <summary>
	/// 标识当前进入的主体界面
	/// </summary>
	public UIMainSubStatus SubStatus;


	/// <summary>
	/// 附近玩家按钮
	/// </summary>
	public UISprite bg_NearUsersButton;

	/// <summary>
	/// 好友按钮
	/// </summary>
	public UISprite bg_FriendsButton;

	/// <summary>
	/// 附近玩家图片
	/// </summary>
	public GameObject NearDragPanel;

	/// <summary>
	/// 好友图片
	/// </summary>
	public GameObject FriendDragPanel;



	/// <summary>
	/// 好友列表子项
	/// </summary>
	private GameObject m_itemPrefab;
	
	private void Awake()
	{
	}

	/// <summary>
	/// Picks the tab from SubStatus each time the view is enabled: NearBy opens the nearby list,
	/// any other value opens friends.
	/// </summary>
	private void OnEnable()
	{
		//进入界面默认为附近玩家
		if (SubStatus == UIMainSubStatus.NearBy)
		{
			ShowNearby();
		}
		else
		{
			ShowFriends();
		}
	}

	/// <summary>
	/// 关闭按钮按下事件
	/// </summary>
	private void OnCloseButtonClick()
	{
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
	}

	/// <summary>
	/// 好友按钮被按下响应的方法
	/// </summary>
	private void OnFriendsButtonClick()
	{
		ShowFriends();
	}


	/// <summary>
	/// 展现好友界面
	/// </summary>
	private void ShowFriends()
	{
		bg_FriendsButton.spriteName = "bg_lanse";
		// The active tab is drawn at depth 13 and the inactive one at 12, so the active tab sits
		// on top where they overlap.
		bg_FriendsButton.depth = 13;
		FriendDragPanel.SetActive(true);

		//附近的人的界面
		NearDragPanel.SetActive(false);
		bg_NearUsersButton.spriteName = "huise";
		bg_NearUsersButton.depth = 12;
	}

	/// <summary>
	/// 附近的玩家按钮点击响应的方法
	/// </summary>
	private void OnNearUsersButtonClick()
	{
		ShowNearby();
	}

	/// <summary>
	/// 展现附近界面
	/// </summary>
	private void ShowNearby()
	{
		bg_FriendsButton.spriteName = "huise";
		bg_FriendsButton.depth = 12;
		FriendDragPanel.SetActive(false);
		NearDragPanel.SetActive(true);
		// Only this path rotates the friends button by 180 degrees; ShowFriends does not undo it.
		bg_FriendsButton.transform.eulerAngles = new Vector3(0, 180, 0);
		bg_NearUsersButton.spriteName = "bg_lanse";
		bg_NearUsersButton.depth = 13;
	}

}
