/*
 * Supplies pooled level, physical-item and item objects through GOPool. On first start it warms
 * the pool: for each config entry that has a matching prefab, it takes that prefab's count of
 * instances and releases them again. Get methods take an object from the pool, record it in a
 * per-name list and set it up from its model. The Recycle methods remove it from that list and
 * recycle it. On GameOver or GuideOver, every tracked view is recycled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Pairs a prefab with the number of instances to create ahead of time during warm-up.
/// </summary>
[Serializable]
public class GameObjectProfabs
{
	public GameObject go;
	public int count;
}

/// <summary>
/// 所有元素工厂（关卡，物流）
/// </summary>
public class LevelViewFactory : View
{
	public GameObject LevelPref;

	public List<GameObjectProfabs> PhyItemPrefabs;
	/// <summary>
	/// Scratch list used during warm-up and emptied after each prefab.
	/// </summary>
	List<GameObject> ItemPrefabsCache;

	public List<GameObjectProfabs> ItemPrefabs;

	Dictionary<string, List<PhyItemView>> m_phyItemDic;
	Dictionary<string, List<ItemView>> m_itemDic;

	/// <summary>
	/// The flags are static, so the warm-up runs once even if another factory starts later.
	/// </summary>
	private static bool m_isPhyItemPreLoad = false;
	private static bool m_isItemPreLoad;

	private static LevelViewFactory m_instance;

	void Start()
	{
		m_instance = this;
		
		ItemPrefabsCache = new List<GameObject>();
		m_phyItemDic = new Dictionary<string, List<PhyItemView>>();
		m_itemDic = new Dictionary<string, List<ItemView>>();
		GameStartHandle();
		RegisterEventHandler();
	}

	public static LevelViewFactory Instance
	{
		get
		{
			return m_instance;
		}
	}

	#region 核心功能1:关卡对象获取
	/// <summary>
	/// 获取关卡对象
	/// </summary>
	public GameObject GetLevelObj()
	{
		GameObject levelObj = GOPool.Instance.AcquireLocal(LevelPref, Vector3.zero, LevelPref.transform.rotation);

		return levelObj;
	}
	#endregion

	#region 核心功能2:物流对象获取
	/// <summary>
	/// 初始化对象资源池
	/// </summary>
	public void InitPhyItemViews()
	{
		PhysicalItemConfigData[] phyItemConfigDatas = ConfigManager.Instance.PhysicalItemDB._dataTable;
		for (int i = 0; i < phyItemConfigDatas.Length; i++)
		{
			// The prefab's object name must equal the config AvatarName; entries with no prefab
			// are skipped.
			GameObjectProfabs prefab = PhyItemPrefabs.Find(item => item.go.name == phyItemConfigDatas[i].AvatarName);
			if (prefab != null)
			{
				// Every instance is taken before any is released, so the pool ends up holding
				// count separate objects rather than reusing one.
				for (int j = 0; j < prefab.count; j++)
				{
					ItemPrefabsCache.Add(GOPool.Instance.AcquireLocal(prefab.go, Vector3.zero, prefab.go.transform.rotation));
				}
				for (int j = 0; j < ItemPrefabsCache.Count; j++)
				{
					GOPool.Instance.Release(ItemPrefabsCache[j]);
				}
				ItemPrefabsCache.Clear();
			}
		}
	}


	/// <summary>
	/// 从资源池里获取物流对象
	/// </summary>
	public PhyItemView GetPhyItemView(PhyItemModel phyItemModel)
	{
		// The view is marked enabled when created and is left disabled after InitModel; callers
		// enable it.
		PhyItemView phyItemView = CreatPhyItemView(phyItemModel.AvatarName);
		GetPhyItemViewList(phyItemModel.AvatarName).Add(phyItemView);
		phyItemView.InitModel(phyItemModel);
		phyItemView.IsEnable = false;
		
		return phyItemView;
	}

	public void RecyclePhyItemView(PhyItemView phyItemView)
	{
		if (phyItemView != null)
		{
			// Removes the view from tracking before recycling, so RecycleAllView will not reach it
			// again.
			GetPhyItemViewList(phyItemView.Name).Remove(phyItemView);
			phyItemView.RecycleSelf();
		}
	}

	private PhyItemView CreatPhyItemView(string name)
	{
		// The first matching prefab is used.
		GameObjectProfabs prefab = PhyItemPrefabs.Find(item => item.go.name == name);
		GameObject go = GOPool.Instance.AcquireLocal(prefab.go, Vector3.zero, prefab.go.transform.rotation);
		go.transform.parent = transform;
		PhyItemView phyItemView = go.GetComponent<PhyItemView>();
		phyItemView.Name = name;
		phyItemView.IsEnable = true;

		return phyItemView;
	}

	private List<PhyItemView> GetPhyItemViewList(string name)
	{
		// Makes an empty list the first time a name is seen.
		if (!m_phyItemDic.ContainsKey(name))
		{
			m_phyItemDic.Add(name, new List<PhyItemView>());
		}
		return m_phyItemDic[name];
	}

	private List<ItemView> GetItemViewList(string name)
	{
		if (!m_itemDic.ContainsKey(name))
		{
			m_itemDic.Add(name, new List<ItemView>());
		}
		return m_itemDic[name];
	}
	#endregion

	#region 核心功能3:磐石战士类道具对象获取
	/// <summary>
	/// 初始化
	/// </summary>
	public void InitItemViews()
	{
		ItemConfigData[] itemConfigDatas = ConfigManager.Instance.ItemDB._dataTable;
		for (int i = 0; i < itemConfigDatas.Length; i++)
		{
			GameObjectProfabs prefab = ItemPrefabs.Find(item => item.go.name == itemConfigDatas[i].AvatarName);
			if (prefab != null)
			{
				for (int j = 0; j < prefab.count; j++)
				{
					ItemPrefabsCache.Add(GOPool.Instance.AcquireLocal(prefab.go, Vector3.zero, prefab.go.transform.rotation));
				}
				for (int j = 0; j < ItemPrefabsCache.Count; j++)
				{
					GOPool.Instance.Release(ItemPrefabsCache[j]);
				}
				ItemPrefabsCache.Clear();
			}
		}
	}
	/// <summary>
	/// 从资源池里获取磐石战士类道具对象
	/// </summary>
	public ItemView GetItemView(ItemModel itemModel)
	{
		ItemView itemView = CreatItemView(itemModel.AvatarName);
		GetItemViewList(itemModel.AvatarName).Add(itemView);
		itemView.InitModel(itemModel);
		itemView.IsEnable = false;
		
		return itemView;
	}
	
	public void RecycleItemView(ItemView itemView)
	{
		if (itemView != null)
		{
			GetItemViewList(itemView.Name).Remove(itemView);
			itemView.RecycleSelf();
		}
	}

	private ItemView CreatItemView(string name)
	{
		GameObject item = null;
		int index = ItemPrefabs.Count;
		// The loop has no break, so the last prefab with a matching name is the one used.
		for (int i = 0; i < index; i++)
		{
			if (ItemPrefabs[i].go.name == name)
			{
				item = ItemPrefabs[i].go;
			}
		}
		GameObject go = GOPool.Instance.AcquireLocal(item, Vector3.zero, item.transform.rotation);
		go.transform.parent = transform;
		ItemView itemView = go.GetComponent<ItemView>();
		itemView.Name = name;
		itemView.IsEnable = true;

		return itemView;
	}
	
	/// <summary>
	/// Recycles all view.
	/// </summary>
	public void RecycleAllView()
	{
		// Recycles each tracked view of both kinds.
		CommonTools.ApplyAllItem(m_phyItemDic,item=> {
			CommonTools.ApplyAllItem(item.Value, phyItemView => {
				phyItemView.RecycleSelf();
			});
		});

		CommonTools.ApplyAllItem(m_itemDic, item => {
			CommonTools.ApplyAllItem(item.Value, itemView => {
				itemView.RecycleSelf();
			});
		});
	}
	#endregion

	#region 辅助功能	
	void GameStartHandle()
	{
		if (!m_isPhyItemPreLoad)
		{
			InitPhyItemViews();
			m_isPhyItemPreLoad = true;
		}

		if (!m_isItemPreLoad)
		{
			InitItemViews();
			m_isItemPreLoad = true;
		}
	}
	
	void GameOverHandle(NotifyArgs e)
	{
		RecycleAllView();
	}
	
	void RegisterEventHandler()
	{
		// GameOver and GuideOver share one handler.
		AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverHandle);

		AddEventHandler(NotifyEventTypes.GuideOver.ToString(), GameOverHandle);
	}
	#endregion
}
