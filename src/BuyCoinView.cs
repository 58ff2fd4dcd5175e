/*
 * Builds the coin shop list once from MyPkgModel.CoinItemList, keeping only entries whose
 * GoodsShopType is 4; both buttons return to the main view's Ready state. Building waits until
 * Service.HasLoadNetData is true; if it is false when the panel opens, nothing is built and the
 * check repeats on the next enable.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BuyCoinView : View
{
    public UITable Table;

    #region  变量

    private bool hasRegist;
    private bool m_hasInitShopData;

    public List<DiamondShopItemView> CoinItems;

    #endregion

    #region 对象
    private GameObject BuyCoinItem;
    #endregion

    private void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }
        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                for (int i = 0; i < ObjectManager.MyPkgModel.CoinItemList.Count; i++)
                {
                    CreateAnCoinShopItem(ObjectManager.MyPkgModel.CoinItemList[i]);
                }
                // Asks the table to lay out the new children on its next update; m_hasInitShopData
                // then stops later enables from adding duplicates.
                Table.repositionNow = true;
                m_hasInitShopData = true;
            }
        }
    }

    private void CreateAnCoinShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == 4)
        {
            // The prefab is loaded from Resources once and reused for every item.
            if (BuyCoinItem == null)
            {
                BuyCoinItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject temp = UnityEngine.Object.Instantiate(BuyCoinItem) as GameObject;
            temp.transform.parent = Table.transform;
            temp.transform.localPosition = new Vector3(133.44f, 0, 0);
            temp.transform.localScale = new Vector3(1, 1, 1);
            // Each instance is named after its ItemID.
            temp.name = data.ItemID.ToString();
            DiamondShopItemView item = temp.GetComponent<DiamondShopItemView>();
            // MyData is set before SetData because SetData reads every label value from it.
            item.MyData = data;
            CoinItems.Add(item);
            item.SetData();
        }
    }

    #region 事件处理
    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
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
