/*
 * Shows the player's friends as a ranked list paged 20 rows at a time. SetData turns the sorted
 * friend list into rows at matching indexes, and SetPage activates one page, folding a tail of
 * fewer than 8 rows into the page before it. Update pages forward, wrapping to the first page,
 * when the mouse is released with the panel dragged past a threshold from GetPageItemNum. It sets
 * the drag label and the drag scale from that same threshold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class RankView : View
{
	public UIPanel DragPanel;
	public UIDraggablePanel PanelDragScript;
	public UILabel DragFlagLable;
	public UIGrid RankGrid;
	public UILabel NDayWarn;
	public List<RankViewRankItem> RankItems = new List<RankViewRankItem>();
	public GameObject RemineFreshNextLable;
	public GameObject RemineFreshBeforLable;
	private int m_page;
	private PackageModel m_pkgModel;
	private GameObject ItemPrefab;
	private bool hasInitFriends;
	private bool hasRegist;
	private bool hasFirstLoadFrdData;
	/// <summary>
	/// Band of panel-relative heights in which a row counts as in view; Start sets both bounds from
	/// the panel's starting height.
	/// </summary>
	private float m_upLimit;
	private float m_downLimit;
	private Vector3 StartPoint;
	private Vector3 OldMovePoint;
	private float m_updateTime;
	
	/// <summary>
	/// Any list under 28 rows is one page, since SetPage folds a tail of fewer than 8 into page 0.
	/// From 28 rows up it is the count over 20, rounded up: 48 rows give 3.
	/// </summary>
	int TottlePage
	{
		get
		{
			
			int tottlePage;
			if (RankItems.Count < 28)
			{
				tottlePage = 1;
			}
			else
			{
				tottlePage = RankItems.Count / 20;
				if (RankItems.Count % 20 != 0)
					tottlePage += 1;
			}
			return tottlePage;
		}
	}
	
	int CurrentPageNum
	{
		get
		{
			
			int result = 0;
			for (int i = 0; i < RankItems.Count; i ++)
			{
				if (RankItems[i].gameObject.activeSelf)
					result ++;
			}
			return result;
		}
	}

	void Start()
	{
		// The band runs from the starting height down 945 units; a start of 0 gives -945 to 0.
		m_upLimit = DragPanel.transform.localPosition.y;
		m_downLimit = DragPanel.transform.localPosition.y;
		m_downLimit -= 751f;
		m_downLimit -= 194f;
		
	}
	
	bool hasLoad = false;
	/// <summary>
	/// The server's notice shows on the first enable. Handlers are registered only once, however
	/// often the view is re-enabled; the friends' list is asked for on the first enable after that
	/// with the net data loaded. The "before
	/// refresh" label shows only while no rank items exist.
	/// </summary>
	void OnEnable()
	{
		if (!SceneManager.HasShowNoticeInfo)
		{
			SceneManager.HasShowNoticeInfo = true;
			SceneManager.UINotice(UINoticeStatus.OneButtonNotice, ObjectManager.MyPkgModel.NoticeInfo);
		}
		
		if (!hasRegist)
		{
			RegistEventHandler();
			hasRegist = true;
		}
		
		else if (Service.HasLoadNetData)
		{
			if (!hasFirstLoadFrdData)
			{
				hasFirstLoadFrdData = true;
				ObjectManager.MyPkgModel.RqtUpdateFrdList();
			}
			RankGrid.repositionNow = true;
		}
		
		if (RankItems.Count > 0)
		{
			RemineFreshBeforLable.gameObject.SetActive(false);
		}
		else if (RankItems.Count <= 0)
		{
			RemineFreshBeforLable.gameObject.SetActive(true);
		}
		RemineFreshNextLable.gameObject.SetActive(false);
		
		
	}
	
	void Update()
	{
		// Refreshes the reset label and row timers about once a second rather than every frame.
		if (m_updateTime > 0f)
			m_updateTime -= Time.deltaTime;
		else
		{ 
			UpdateResetLabel();
			m_updateTime = 1f;
		}
		
		
		// Loads the first four rows' pictures once, as soon as any row exists.
		if (!hasLoad && RankItems.Count > 0)
		{
			for (int i = 0; i < 4; i ++)
			{
				if (i < RankItems.Count)
				{
					RankItems[i].LoadPicture();
				}
			}
			hasLoad = true;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// The threshold is -250 plus 125 per unit of GetPageItemNum; a full page of 20 gives
			// 21 and a threshold of 2375.
			if (DragPanel.transform.localPosition.y > (-250 + 125 * GetPageItemNum(m_page)) && TottlePage > 1)
			{
				if (m_page < TottlePage - 1)
				{
					// When fewer than 8 rows lie past the next boundary, they were already shown
					// on this page, so paging wraps to 0: with 45 rows, page 0 goes to 1 and page
					// 1 goes back to 0.
					if ( (RankItems.Count - (m_page + 1) * 20 ) >= 0 && (RankItems.Count - (m_page + 1) * 20 ) < 8)
					{
						m_page = 0;	
					}
					else
					{
						m_page ++;
					}
					
					SetPage(m_page);
				}
				else
				{
					m_page = 0;
					SetPage(m_page);
				}
						
				RemineFreshNextLable.gameObject.SetActive(false);
				// Resets the panel 0.1 s later, after the grid has had frames to apply the
				// reposition that SetPage requested.
				StartCoroutine("RePositionPanel");
			}
		}
		
		SetLoadingFlag();
		SetDragStrength();
	}
	
	private void SetDragStrength()
	{
		// With GetPageItemNum 21 the base is 2425: a panel at 2175 or below gives scale 1, 2300
		// gives 0.5, and the paging threshold 2375 gives 0.2; above 2425 it turns negative.
		float gap = (-200 + 125 * GetPageItemNum(m_page)) - DragPanel.transform.localPosition.y;
		gap /= 250f;
		if (gap > 1f)
			gap = 1f;
		PanelDragScript.scale = new Vector3(0f, gap, 0f);
	}
	
	private void SetLoadingFlag()
	{
		// Uses the same threshold as the release check in Update, so the label changes exactly
		// when letting go would page.
		if (TottlePage > 1)
		{
			if (DragPanel.transform.localPosition.y > (-250 + 125 * GetPageItemNum(m_page)))
			{
				DragFlagLable.text = "鬆手顯示下一頁";
				RemineFreshNextLable.SetActive(false);
			}
			else
			{
				DragFlagLable.text = "向上拉顯示下一頁";
				RemineFreshNextLable.SetActive(false);
			}
		}
		
		else
		{
			DragFlagLable.text = string.Empty;
			RemineFreshNextLable.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns the number of rows on a page plus one. The merged-tail test reads m_page, not the
	/// clamped argument: 45 rows with m_page 1 give 20 plus 5 plus 1, which is 26, while 40 rows on
	/// page 1 give 21.
	/// </summary>
	private int GetPageItemNum(int pageNum)
	{
		int page = 0;
		if (RankItems.Count % 20 == 0)
		{
			if (pageNum > RankItems.Count / 20 - 1)
				pageNum = RankItems.Count / 20 - 1;
		}
		else
		{
			if (pageNum > RankItems.Count / 20)
				pageNum = RankItems.Count / 20;
		}
		if (( RankItems.Count - (m_page + 1) * 20 ) > 0 && ( RankItems.Count - (m_page + 1) * 20 ) < 8)
		{
			page = 20 + (RankItems.Count - (m_page + 1) * 20);
		}
		else if (20 * (pageNum + 1) > RankItems.Count)
		{
			page = RankItems.Count % 20;
		}
		else
		{
			page = 20;
		}
		page += 1;
		return page;
	}
	
	void UpdateItem()
	{
		for (int i = 0; i < RankItems.Count; i ++)
		{
			if (RankItems[i].gameObject.activeSelf)
			{
				RankItems[i].SendTimeCountEvent();
			}
		}
	}
	
	void UpdateResetLabel()
	{
		// ResetDaysLeft is read as seconds and shown in whole units. 90000 gives 1 day, while
		// exactly 86400 fails the strict test and gives 24 hours.
		if (ObjectManager.MyPkgModel.ResetDaysLeft > 3600 * 24)
			NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / (3600 * 24)).ToString() + "天后重置";
		else if (ObjectManager.MyPkgModel.ResetDaysLeft > 3600)
			NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / (3600)).ToString() + "小时后重置";
		else if (ObjectManager.MyPkgModel.ResetDaysLeft > 60)
			NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / (60)).ToString() + "分钟后重置";
		else if (ObjectManager.MyPkgModel.ResetDaysLeft >= 0)
			NDayWarn.text = ObjectManager.MyPkgModel.ResetDaysLeft.ToString() + "秒后重置";
		else
			NDayWarn.text = "7天后重置排行";
		UpdateItem();
	}
	
	void LoadPictures()
	{
		for (int i = 0; i < RankItems.Count; i ++)
		{
			RankItems[RankItems.Count - i - 1].LoadPicture();
		}
	}
	
	
	/// <summary>
	/// Friend i goes to row i. After the first call, existing rows are refilled and only missing
	/// ones are created. Rows past the end of the list are left untouched.
	/// </summary>
	public void SetData()
	{
		ObjectManager.MyFrdModel.SortFriendsList();
		if (hasInitFriends)
		{
			for (int i = 0; i < ObjectManager.MyFrdModel.FrdList.Count; i ++)
			{
				if (i > RankItems.Count - 1)
				{
					CreateAnRankTableItem(i.ToString(), ObjectManager.MyFrdModel.FrdList[i]);
				}
				else
				{
					ReSetAnRankTableItem(i, ObjectManager.MyFrdModel.FrdList[i]);
				}
			}
			RankGrid.repositionNow = true;
		}
		else
		{
			for (int i = 0; i < ObjectManager.MyFrdModel.FrdList.Count; i ++)
			{
				CreateAnRankTableItem(i.ToString(), ObjectManager.MyFrdModel.FrdList[i]);
			}
			RankGrid.repositionNow = true;
			hasInitFriends = true;
		}
		RemineFreshBeforLable.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The prefab is cached after the first load. The name is the row index as text; rows are
	/// created in order, so it equals the row's index in RankItems after the Add.
	/// </summary>
	private void CreateAnRankTableItem(string name, FriendData myData)
	{
		if (ItemPrefab == null)
		{
			ItemPrefab = (GameObject)Resources.Load("Prefabs/UIPrefabs/Buttons/RankViewRankItem");
		}
		
		GameObject currentObject = (GameObject) GameObject.Instantiate(ItemPrefab);
		currentObject.transform.parent = RankGrid.transform;
		currentObject.transform.localPosition = new Vector3(10000.44f, 0f, 0f);
		currentObject.transform.localScale = new Vector3(1f, 1f, 1f);
		currentObject.name = myData.SortName;
		RankViewRankItem item = currentObject.GetComponent<RankViewRankItem>();
		item.MyData = myData;
		item.RootPanel = DragPanel;
		
		RankItems.Add(item);
		item.SetData(int.Parse(name));
		
	}
	
	/// <summary>
	/// With 47 rows, page 1 has 7 rows past its boundary, so rows 20 to 46 show. The last page
	/// shows every row that remains; any other page shows exactly 20.
	/// </summary>
	private void SetPage(int page)
	{
		if (( RankItems.Count - (page + 1) * 20 ) > 0 && ( RankItems.Count - (page + 1) * 20 ) < 8)
		{
			for (int i = 0; i < RankItems.Count; i ++)
			{
				if (i >= page * 20 && i < RankItems.Count)
				{
					RankItems[i].gameObject.SetActive(true);
				}
				else
				{
					RankItems[i].gameObject.SetActive(false);
				}
			}
		}
		else if ( (page + 1) * 20 > RankItems.Count)
		{
			for (int i = 0; i < RankItems.Count; i ++)
			{
				if (i >= page * 20 && i < RankItems.Count)
				{
					RankItems[i].gameObject.SetActive(true);
				}
				else
				{
					RankItems[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			for (int i = 0; i < RankItems.Count; i ++)
			{
				if (i >= page * 20 && i < (page + 1) * 20)
				{
					RankItems[i].gameObject.SetActive(true);
				}
				else
				{
					RankItems[i].gameObject.SetActive(false);
				}
			}
		}
		RankGrid.repositionNow = true;
	}
	
	IEnumerator RePositionPanel()
	{
		yield return new WaitForSeconds(0.1f);
		DragPanel.GetComponent<UIDraggablePanel>().ResetPosition();
	}
	
	
	private void ReSetAnRankTableItem(int i, FriendData myData)
	{
		if (RankItems[i] != null)
		{
			RankItems[i].gameObject.name = myData.SortName;
			RankItems[i].MyData = myData;
			RankItems[i].SetData(i);
		}
	}
	
	public void LoginInitEvent(NotifyArgs e)
	{
		OnEnable();
	}
	
	/// <summary>
	/// Reapplying the current page hides newly created rows that fall outside it.
	/// </summary>
	private void GetFriendListDataEvent(NotifyArgs e)
	{
		SetData();
		SetPage(m_page);
		RankGrid.repositionNow = true;
		hasInitFriends = true;
	}
	
	private void MyAddFriend()
	{
	}
	
	private void NearByButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.NearBy, UIGameOverSubStatus.Countting);
	}
	
	/// <summary>
	/// A row is in view when the panel height plus its own local height lies between m_downLimit
	/// and m_upLimit.
	/// </summary>
	private void SetFlashSatrt()
	{
		
		CommonTools.ApplyAllItem<RankViewRankItem>(RankItems, item => {
			if ((DragPanel.transform.localPosition.y + item.transform.localPosition.y) > m_upLimit
				|| (DragPanel.transform.localPosition.y + item.transform.localPosition.y) < m_downLimit)
			{
				item.FlashStart.SetActive(false);
			}
			else
				item.FlashStart.SetActive(true);
			
		});
		
	}
	
	/// <summary>
	/// The upper bound is 100 higher than in SetFlashSatrt, so rows just above view already load
	/// their pictures.
	/// </summary>
	private void SetItemHide()
	{
		
		CommonTools.ApplyAllItem<RankViewRankItem>(RankItems, item => {
			if ((DragPanel.transform.localPosition.y + item.transform.localPosition.y) > m_upLimit + 100f
				|| (DragPanel.transform.localPosition.y + item.transform.localPosition.y) < m_downLimit)
				item.HideGroup.SetActive(false);
			else
			{
				item.LoadPicture();
				item.HideGroup.SetActive(true);
			}
			
		});
		
	}
	
	//拖动中处理方法
	private void DragLitsener(NotifyArgs e)
	{
		SetFlashSatrt();
		SetItemHide();
	}
	
	private void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.ActionGetGateServerFriendList.ToString(), GetFriendListDataEvent);
		AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
	}
}
