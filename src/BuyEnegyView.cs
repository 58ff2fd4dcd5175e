/*
 * Energy shop panel: CreateAnEnegyShopItem turns a GoodsShopType 1 entry into a
 * DiamondShopItemView under Table, and both buttons send the UI back to the main view's Ready
 * state. The item prefab is loaded from Resources on first use and cached in BuyEnegyItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuyEnegyView : View
{
    public UITable Table;

    #region  变量

    private bool hasRegist;
    private bool m_hasInitShopData;

    public List<DiamondShopItemView> EnergyItems;
    #endregion

    #region UIControl
    public UILabel TipBeSendLabel;
    public UILabel TipAskLabe;
    #endregion

    #region 对象
    private GameObject BuyEnegyItem;
    #endregion
    #region  函数

    private void OnEnable()
    {
    }


    private void CreateAnEnegyShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == 1)
        {
            if (BuyEnegyItem == null)
            {
                BuyEnegyItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject temp = UnityEngine.Object.Instantiate(BuyEnegyItem) as GameObject;
            temp.transform.parent = Table.transform;
            temp.transform.localPosition = new Vector3(133.44f, 0, 0);
            temp.transform.localScale = new Vector3(1, 1, 1);
            // Unlike the coin and cream shops, instances here are named after GoodsName rather
            // than ItemID.
            temp.name = data.GoodsName;
            DiamondShopItemView item = temp.GetComponent<DiamondShopItemView>();
            // MyData must be assigned before SetData, which reads all its labels from it; the view
            // is also kept in EnergyItems.
            item.MyData = data;
            EnergyItems.Add(item);
            item.SetData();
        }
    }

    #endregion

    #region 事件处理

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void GetEnergyFromFrd()
    {
    }

    private void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }


    #endregion

    #region 注册监听
    private void RegistEvent()
    {
    }

    #endregion
}
