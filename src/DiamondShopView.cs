/*
 * Drives a shop screen that switches between a diamond-purchase side and an energy-purchase side,
 * and fills the diamond table from the package model. OnEnable registers the two switch events
 * once. The first time OnEnable runs after network data has loaded, it builds one item per
 * diamond-type entry, and later enables skip the build. Mode changes come either from the button
 * handlers, which use coroutines, or from the notify events, which switch at once. Each switch
 * turns on one side's title, table and background plus the button for the other mode, and turns
 * off the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 钻石、能量商店
/// </summary>
public class DiamondShopView : View
{
	/// <summary>
	/// 钻石网格
	/// </summary>
	public UITable DiamondTable;

	/// <summary>
	/// 能量网格
	/// </summary>
	public UITable PowerTable;

	/// <summary>
	/// 能量商店数据列表
	/// </summary>
	public List<DiamondShopItemView> EnergyItems;

	/// <summary>
	/// 钻石商店数据列表
	/// </summary>
	public List<DiamondShopItemView> DiamondItems;

	public UISprite MoneyPanelBackGround;
	public UISprite PowerPanelBackGround;

	/// <summary>
	/// 钻石按钮
	/// </summary>
	public GameObject MoneyButton;

	/// <summary>
	/// 能量按钮
	/// </summary>
	public GameObject PowerButton;

	/// <summary>
	/// 购买钻石标题
	/// </summary>
	public UILabel MoneyTitle;

	/// <summary>
	/// 购买能量标题
	/// </summary>
	public UILabel PowerTitle;

	/// <summary>
	/// 是否已经注册监听
	/// </summary>
	private bool hasRegist = false;

    /// <summary>
    /// Set once the diamond items are built. Until then every OnEnable tries again, so enabling the
    /// view before Service.HasLoadNetData is true builds nothing that time.
    /// </summary>
    private bool m_hasInitShopData = false;

	/// <summary>
	/// 用于购买钻石的物品
	/// </summary>
	private GameObject BuyDiamondItem;

	private void OnEnable()
	{
		if (!hasRegist)
		{
			RegistEvent();
			hasRegist = true;
		}

        // Entries added to DiamondItemList after the first build are not picked up, because this
        // flag blocks any later pass.
        if (Service.HasLoadNetData == true && m_hasInitShopData == false)
        {
			for (int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++)
			{
				CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
			}

            // Both tables are flagged to lay out their children again, because every new item was
            // placed at the same local position.
            PowerTable.repositionNow = true;
            DiamondTable.repositionNow = true;

            m_hasInitShopData = true;
        }
	}

	private void Start()
	{

		DiamondTable.gameObject.SetActive(true);
	}
    
	/// <summary>
	/// 创建钻石更新以后的数据
	/// </summary>
	private void CreateAnDiamondShopItem(DiamondShopItemData data)
	{
		// Only entries with GoodsShopType 2 become items here, and any other type gets no view.
		if (data.GoodsShopType == 2)
		{
			// The prefab is loaded for the first qualifying entry and cached in BuyDiamondItem for
			// the rest.
			if (BuyDiamondItem == null)
			{
				BuyDiamondItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem") as GameObject;
			}

			GameObject tempItem = Instantiate(BuyDiamondItem) as GameObject;
			tempItem.transform.parent = DiamondTable.transform;
			tempItem.transform.localPosition = new Vector3(133.44f, 0.0f, 0.0f);
			tempItem.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			// The object is named after the item ID, so two entries with the same ID give children
			// with the same name.
			tempItem.name = data.ItemID.ToString();

			DiamondShopItemView tempView = tempItem.GetComponent<DiamondShopItemView>();
			tempView.MyData = data;
			DiamondItems.Add(tempView);
			tempView.SetData();
		}
    }

	/// <summary>
	/// 返回主界面
	/// </summary>
	private void MyReturnButton()
	{
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
	}

	/// <summary>
	/// 钻石按钮按下时响应的方法
	/// </summary>
	private void MyDiamondButton()
    {
		StartCoroutine(IEDiamondButton());
    }

	/// <summary>
	/// Switches to diamond mode in one step. ToBuyDiamondEvent uses this form.
	/// </summary>
	public void SetBuyDiamond()
	{
		MoneyTitle.gameObject.SetActive(true);
		PowerButton.SetActive(true);
		DiamondTable.gameObject.SetActive(true);
		MoneyPanelBackGround.gameObject.SetActive(true);

		PowerTitle.gameObject.SetActive(false);
		PowerTable.gameObject.SetActive(false);
		MoneyButton.SetActive(false);
		PowerPanelBackGround.gameObject.SetActive(false);
	}

	/// <summary>
	/// Does the same switch as SetBuyDiamond, but splits it around a 0.01 s wait. The diamond side
	/// is enabled first and the energy side is disabled only after the wait, so both sides can be
	/// active during it.
	/// </summary>
	private IEnumerator IEDiamondButton()
	{
        MoneyTitle.gameObject.SetActive(true);
        PowerButton.SetActive(true);
        DiamondTable.gameObject.SetActive(true);
        MoneyPanelBackGround.gameObject.SetActive(true);
        

        yield return new WaitForSeconds(0.01f);
        PowerTitle.gameObject.SetActive(false);
        PowerTable.gameObject.SetActive(false);
        MoneyButton.SetActive(false);
        PowerPanelBackGround.gameObject.SetActive(false);
    }

	/// <summary>
	/// 能量按钮
	/// </summary>
	private void MyPowerButton()
    {
		StartCoroutine(IEPowerButton());
    }

	/// <summary>
	/// Switches to energy mode at once. ToBuyEnergyEvent uses this form.
	/// </summary>
	public void SetBuyEnergy()
	{
		PowerTitle.gameObject.SetActive(true);
		PowerTable.gameObject.SetActive(true);
		PowerTitle.gameObject.SetActive(true);
		MoneyButton.SetActive(true);
		PowerPanelBackGround.gameObject.SetActive(true);

		MoneyTitle.gameObject.SetActive(false);
		DiamondTable.gameObject.SetActive(false);
		PowerButton.SetActive(false);
		MoneyPanelBackGround.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mirrors IEDiamondButton for energy mode. It enables the energy side before the 0.01 s wait
	/// and disables the diamond side after it.
	/// </summary>
	private IEnumerator IEPowerButton()
	{
        PowerTitle.gameObject.SetActive(true);
        PowerTable.gameObject.SetActive(true);
        PowerTitle.gameObject.SetActive(true);
        MoneyButton.SetActive(true);
        PowerPanelBackGround.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        MoneyTitle.gameObject.SetActive(false);
        DiamondTable.gameObject.SetActive(false);
        PowerButton.SetActive(false);
        MoneyPanelBackGround.gameObject.SetActive(false);
    }

	private void ToBuyEnergyEvent(NotifyArgs e)
	{
		SetBuyEnergy();
	}

	private void ToBuyDiamondEvent(NotifyArgs e)
	{
		SetBuyDiamond();
	}

	/// <summary>
	/// 返回关卡
	/// </summary>
	private void GameBeginButton()
	{
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
	}

	/// <summary>
	///  注册监听
	/// </summary>
	private void RegistEvent()
	{
		AddEventHandler(NotifyEventTypes.UIDiamondViewBuyEnergy.ToString(), ToBuyEnergyEvent);
		AddEventHandler(NotifyEventTypes.UIDiamondViewBuyDiamond.ToString(), ToBuyDiamondEvent);
	}
}
