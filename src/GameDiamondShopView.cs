/*
 * Fills the diamond shop table once, on the first enable after network data has loaded. It
 * instantiates one prefab item for each Daoju entry of ObjectManager.MyPkgModel.DiamondItemList.
 * Each item receives its data, joins DiamondItems and draws itself; entries of other shop types
 * are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameDiamondShopView : View {
	
	//不可变量
	public UITable DiamondTable;
	public UITable PowerTable;
	public CancelButton cancel;

	//可变量
	public List<DiamondShopItemView> DiamondItems;
	
	private bool hasRegist = false;
	/// <summary>
	/// Set only after the build loop finishes, so an enable that comes before
	/// Service.HasLoadNetData leaves the shop to be built on a later enable.
	/// </summary>
	private bool m_hasInitShopData = false;

	void OnEnable()
	{
		if(!hasRegist)
		{
			hasRegist = true;
		}
		if(Service.HasLoadNetData && !m_hasInitShopData)
		{
			for(int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++)
			{
				CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
			}

			// Asks both tables to lay out their children again once all items have been added.
			PowerTable.repositionNow = true;
			DiamondTable.repositionNow = true;

			m_hasInitShopData = true;
		}
	}
	 
    void Start()
    {
		DiamondTable.gameObject.SetActive(true);
    }
	
	public GameDiamondShopView() : base()
	{
	}

	//函数列表
	private GameObject BuyDiamondItem;
	private void CreateAnDiamondShopItem(DiamondShopItemData data)
	{
		if( data.GoodsShopType == (int)DiamondShopEnumType.Daoju)
		{
			if(BuyDiamondItem == null)
			{
				// The prefab is loaded on first use and kept for all later items.
				BuyDiamondItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem") as GameObject;
			}
			GameObject shopItem = GameObject.Instantiate(BuyDiamondItem) as GameObject;
			
			shopItem.transform.parent = DiamondTable.gameObject.transform;
			
			shopItem.transform.localPosition = new Vector3(133.44f,0,0);
			shopItem.transform.localScale = new Vector3(1,1,1);
			
			shopItem.name = data.ItemID.ToString();
			
			DiamondShopItemView itemView = shopItem.GetComponent<DiamondShopItemView>();
			itemView.MyData = data;
			DiamondItems.Add(itemView);
			itemView.SetData();
		}
	}
	
	#region button事件
	
	private void MyReturnButton()
	{
		cancel.Invoke();
	}
	#endregion
}
