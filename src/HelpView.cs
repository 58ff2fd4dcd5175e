/*
 * Shows a draggable, paged set of tutorial entries of one HelpType, with a row of dots marking the
 * centred entry. Awake takes the whole help table from ConfigManager and loads the item prefab.
 * SetData filters the table by type, reuses, creates or destroys item objects to match, sizes the
 * dot row and resets the scroll. Update moves the highlighted dot to whichever child
 * UICenterOnChild has centred.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手教学界面
/// </summary>
[RequireComponent(typeof(UIGrid))]
public class HelpView : View 
{
	public UIPanel DragPanel;
	public UIGrid m_grid;
	public PointPanelController m_pointController;
	public UICenterOnChild m_centerChild;

	/// <summary>
	/// 教学信息子项
	/// </summary>
	private GameObject m_helpItemPrefab;
	/// <summary>
	/// 教学信息数组
	/// </summary>
	private HelpConfigData[] m_helpConfigDataList;
	/// <summary>
	/// 教学信息显示对象的列表
	/// </summary>
	private List<HelpItemView> m_helpItemViewList;
	private HelpType m_currentHelpTpye;
    private ShopPetStatus m_currentShopPetType;
	private GameObject m_currentCenter;
	private UIDraggablePanel m_dragPanel;
	private List<HelpConfigData> m_dataList;

    private bool m_isToReady = false;

	private void Awake()
	{
		m_dataList = new List<HelpConfigData>();
		m_helpItemViewList = new List<HelpItemView>();

		int count = ConfigManager.Instance.HelpDB._dataTable.Length;
		m_helpConfigDataList = new HelpConfigData[count];
		m_helpConfigDataList = ConfigManager.Instance.HelpDB._dataTable;
		m_dragPanel = DragPanel.GetComponent<UIDraggablePanel>();
		m_helpItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/HelpItem") as GameObject;

		RegistEvent();
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	/// <param name="type"></param>
	public void SetData(HelpType type, ShopPetStatus petViewType)
	{
		m_currentHelpTpye = type;
        m_currentShopPetType = petViewType;
		// The filtered list is rebuilt on every call and keeps the table's order.
		m_dataList.Clear();
		for (int i = 0; i < m_helpConfigDataList.Length; i++)
		{
			if (m_helpConfigDataList[i].Type == type)
			{
				m_dataList.Add(m_helpConfigDataList[i]);
			}
		}

		SetViewData(m_dataList);

		// Dots are sized after the items, so their count equals the number of entries shown. Index
		// 0 is highlighted to match the reset scroll position.
		m_pointController.Init(m_dataList.Count);
		m_dragPanel.ResetPosition();
		m_pointController.SetIndex(0);
        DragPanel.clipRange = new Vector4(0, -553, 595, 560);
	}

	private void RegistEvent()
	{
	}

	/// <summary>
	/// 赋值
	/// </summary>
	/// <param name="dataList"></param>
	private void SetViewData(List<HelpConfigData> dataList)
	{
		// Existing views are reused in order. With 3 entries and 5 views, views 0 to 2 get new
		// data and views 3 and 4 are destroyed below.
		for (int i = 0; i < dataList.Count; i++)
		{
			if (i < m_helpItemViewList.Count)
			{
				m_helpItemViewList[i].gameObject.SetActive(true);
				m_helpItemViewList[i].SetData(dataList[i]);
			}
			else
			{
				InitHelpItem(i, dataList[i]);
			}
		}

		// Surplus views are collected first and removed afterwards, so the list does not change
		// while the loop is indexing it.
		List<HelpItemView> removeViewList = new List<HelpItemView>();
		//如果有多余的时候，删除
		if (m_helpItemViewList.Count > dataList.Count)
		{
			for (int i = dataList.Count; i < m_helpItemViewList.Count; i++)
			{
				removeViewList.Add(m_helpItemViewList[i]);
			}
			foreach (HelpItemView item in removeViewList)
			{
				m_helpItemViewList.Remove(item);
				Destroy(item.gameObject);
			}
		}
	}

	/// <summary>
	/// 初始化教学子项信息
	/// </summary>
	/// <param name="index"></param>
	/// <param name="data"></param>
	private void InitHelpItem(int index, HelpConfigData data)
	{
		if (m_helpItemPrefab != null)
		{
			GameObject tempChild = Instantiate(m_helpItemPrefab) as GameObject;
			tempChild.transform.parent = m_grid.transform;
			tempChild.transform.localScale = Vector3.one;

			tempChild.transform.localEulerAngles = Vector3.zero;
			tempChild.transform.localPosition = Vector3.zero;
			// Update parses this name back to pick the dot. Reused views keep their name, which
			// still matches because they stay at the same index.
			tempChild.transform.name = index.ToString();

			HelpItemView tempItemInfo = tempChild.GetComponent<HelpItemView>();
			tempItemInfo.SetData(data);
			m_helpItemViewList.Add(tempItemInfo);
			m_grid.Reposition();
		}
	}

	/// <summary>
	/// 返回按钮
	/// </summary>
	private void MyReturnButton()
	{
		switch (m_currentHelpTpye)
		{
			case HelpType.Prop:
				SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
				break;
			case HelpType.Avatar:
                SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, false);
				break;
			case HelpType.Pet:
				SceneManager.Back();
				break;
			default:
				SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
				break;
		}
	}

    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }

	private void Update()
	{
		// Only a change of centred object triggers work. int.Parse throws if that child's name is
		// not a number.
		if (m_centerChild.centeredObject != null && m_currentCenter != m_centerChild.centeredObject)
		{
			int index = int.Parse(m_centerChild.centeredObject.name);
			m_pointController.SetIndex(index);
			m_currentCenter = m_centerChild.centeredObject;
		}
	}
}
