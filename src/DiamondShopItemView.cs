/*
 * One shop entry: SetData copies MyData into the labels, and BuyButton starts a purchase chosen by
 * GoodsShopType. Type 2 pays with real money and requests diamonds once the payment completes.
 * Types 4 and 5 spend diamonds, or open the real-money pay notice when the balance is too low.
 * MyData must be set before either method runs.
 */
using UnityEngine;

public class DiamondShopItemView : View
{
    public UILabel PriceLble;
    public UILabel GoodsDescription;
    public UISprite[] NumberSprite;
    public UILabel ItemNameLable;
    public UILabel NumberLabel;
    public UISprite ItemIcon;

    public DiamondShopItemData MyData;

    public void SetData()
    {
        PriceLble.text = MyData.GoodsPrice.ToString();
        GoodsDescription.text = MyData.GoodsDesciption;
        ItemNameLable.text = MyData.GoodsName;
        int number = MyData.GoodsBuyNum;
        NumberLabel.text = number.ToString();
        // Types 4 and 5 show an icon instead of the digit sprites and the count label.
        if (MyData.GoodsShopType == 4)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }
            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }
        else if (MyData.GoodsShopType == 5)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }
            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }
    }

    private void BuyButton()
    {
        if (MyData.GoodsShopType == 1)
        {
        }
        else if (MyData.GoodsShopType == 2)
        {
            // The handler is added before Pay so the completion event has a listener; it removes
            // itself when called.
            AddEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);
            AndroidZhuoZhiBuyApi.Instance.Pay(ObjectManager.ConvertPayID[MyData.ItemID].ToString());
        }
        else if (MyData.GoodsShopType == 3)
        {

        }
        else if (MyData.GoodsShopType == 4)
        {
            string temp = "0";
            // Coin item IDs map to an index string, so 5001103 gives "2"; unknown IDs fall back to
            // "0".
            switch (MyData.ItemID)
            {
                case 5001101:
                    temp = "0";
                    break;
                case 5001102:
                    temp = "1";
                    break;
                case 5001103:
                    temp = "2";
                    break;
                case 5001104:
                    temp = "3";
                    break;
                default:
                    temp = "0";
                    break;
            }
            // With GoodsPrice 50 and 30 diamonds, the pay notice opens instead, and its callback
            // repeats the coin request with "1" as the second argument.
            if (MyData.GoodsPrice <= ObjectManager.MyPkgModel.Diamond)
            {
                ObjectManager.MyPkgModel.RqtBuyCoin(temp, string.Empty);
            }
            else
            {
                string Title = "钻石不足";
                string Context = MyData.GoodsPrice_RMB.ToString();
                string itemID = ObjectManager.ConvertPayID[MyData.ItemID].ToString();
                SceneManager.RMBPayNotice(Title, Context, itemID, delegate() { ObjectManager.MyPkgModel.RqtBuyCoin(temp, "1"); });
            }
        }
        else if (MyData.GoodsShopType == 5)
        {
            if (MyData.GoodsPrice <= ObjectManager.MyPkgModel.Diamond)
            {
                ObjectManager.MyPkgModel.RqtBuyCream(MyData.ItemID.ToString(), string.Empty);
            }
            else
            {
                SceneManager.RMBPayNotice("钻石不足", MyData.GoodsPrice_RMB.ToString(), ObjectManager.ConvertPayID[MyData.ItemID].ToString(), delegate() { ObjectManager.MyPkgModel.RqtBuyCream(MyData.ItemID.ToString(), "1"); });
            }
        }
        else
        {
        }
    }

    private void RMBPayCompleteHandle(NotifyArgs args)
    {
        // Removing the handler first means each Pay call leads to at most one diamond request.
        RemoveEventHandler(NotifyEventTypes.ActionRMBPayComplete.ToString(), RMBPayCompleteHandle);
        RMBPayCompleteArgs rmbArgs = args as RMBPayCompleteArgs;
        // Only code "2000" sends the diamond request; any other code shows the returned message as
        // a toast.
        if (rmbArgs.code == "2000")
        {
            //  发送钻石请求
            ObjectManager.MyPkgModel.RqtBuyDiamond(MyData.ItemID.ToString(), "1");
        }
        else
        {
            SceneManager.ShowToast(string.Empty, rmbArgs.msg);
        }
    }
}
