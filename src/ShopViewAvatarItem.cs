/*
 * Shows one shop entry for the AvatarData in MyData. SetData sets the name and then shows either
 * the owned state or the price. An owned item gets a flag sprite and a darker background when it
 * is in use. Both branches hide the buy button and the select-flag button. MyBuyButton sends a
 * purchase request through the package model. The buy-avatar handler, registered on the first
 * enable, re-runs SetData so the item refreshes from its own MyData.
 */
using UnityEngine;

/// <summary>
/// 商店界面衣服item
/// </summary>
public class ShopViewAvatarItem : View
{
    public GameObject PriceItem;
    public UILabel PriceLable;
    public UISprite SelectButtonBackGround;
    public UISprite SelectFlag;
    public UIButton SelectFlagButton;

    public UILabel ItemNameLable;
    public UISprite Avatar;

    public UIButton ButtonBuy;
    public AvatarData MyData;

    public GameObject HideGroup;
    #region ViewCycle

    private bool hasRegist = false;
    /// <summary>
    /// 结构数据
    /// </summary>
    public void SetData()
    {
        ItemNameLable.text = MyData.AvatarName;

        if (MyData.IsOwn)
        {
            PriceItem.SetActive(false);
            SelectFlagButton.gameObject.SetActive(false);
            SelectFlag.gameObject.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);
            if (MyData.IsUsing)
            {
                // The in-use item gets a grey (70,70,70) background, and owned items not in use
                // get white, so the active avatar stands out.
                SelectFlag.spriteName = "icon_yxz";
                SelectButtonBackGround.color = new Color32(70, 70, 70, 255);
            }
            else
            {
                SelectButtonBackGround.color = new Color32(255, 255, 255, 255);
                SelectFlag.spriteName = "icon_ygm";
            }
        }
        else
        {
            SelectFlag.gameObject.SetActive(false);
            SelectFlagButton.gameObject.SetActive(false);
            PriceItem.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);

            // The price is shown as a plain integer string with no formatting.
            PriceLable.text = MyData.AvatarPrice.ToString();
        }
    }

    void OnEnable()
    {
        // The flag keeps re-enabling from stacking duplicate handlers.
        if (!hasRegist)
        {
            RegistEventHandle();
            hasRegist = true;
        }
    }
    #endregion

    #region PrivateMethod
    /// <summary>
    /// 购买商品
    /// </summary>
    private void MyBuyButton()
    {
        // Sends the avatar ID with an empty second argument; the display changes only when
        // EventBuyAvatar comes back.
        ObjectManager.MyPkgModel.RqtBuyItem(MyData.AvatarID.ToString(), string.Empty);
    }

    /// <summary>
    /// 使用商品
    /// </summary>
    private void MySelectButton()
    {
    }
    #endregion

    #region Register EventHandle
    private void RegistEventHandle()
    {
        AddEventHandler(NotifyEventTypes.EventBuyAvatar.ToString(), BuyAvatarSucessEvent);
    }

    private void BuyAvatarSucessEvent(NotifyArgs e)
    {
        // Each registered item handles the event and refreshes its own MyData, not only the item
        // that was bought.
        SetData();
    }
    #endregion


    private void MyButton()
    {
        // Opens the avatar detail screen for this item's data.
        SceneManager.UIChangeToAvatarInfo(MyData);
    }

}
