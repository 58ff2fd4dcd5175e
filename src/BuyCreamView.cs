/*
 * Follows the coin shop pattern but fills the table from MyPkgModel.CreamItemList, keeps only
 * GoodsShopType 5 entries, and uses the same item prefab. The list is built only once and only
 * after Service.HasLoadNetData is true; an enable before that builds nothing, and the next enable
 * tries again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BuyCreamView : View
{
    #region  UI控件
    public UITable Table;
    #endregion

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
        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                for (int i = 0; i < ObjectManager.MyPkgModel.CreamItemList.Count; i++)
                {
                    CreateAnCoinShopItem(ObjectManager.MyPkgModel.CreamItemList[i]);
                }
                // Repositions the table after all children are added, and the flag stops later
                // enables from creating duplicates.
                Table.repositionNow = true;
                m_hasInitShopData = true;
            }
        }
    }

    private void CreateAnCoinShopItem(DiamondShopItemData data)
    {
        // Entries of any other type are skipped, so the table holds only cream goods.
        if (data.GoodsShopType == 5)
        {
            if (BuyCoinItem == null)
            {
                BuyCoinItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject temp = UnityEngine.Object.Instantiate(BuyCoinItem) as GameObject;
            temp.transform.parent = Table.transform;
            temp.transform.localPosition = new Vector3(133.44f, 0, 0);
            temp.transform.localScale = new Vector3(1, 1, 1);
            temp.name = data.ItemID.ToString();
            DiamondShopItemView item = temp.GetComponent<DiamondShopItemView>();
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

    #endregion
}
