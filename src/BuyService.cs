/*
 * Turns purchase requests into "UserService" server calls and, when a reply comes back successful,
 * applies its effect to the local package model and raises a notify event. Each public Action
 * converts its argument to a Hashtable, copies the needed values into a fresh request table,
 * registers the matching private Respone handler with a string tag, and only then calls
 * RequestAction. The handlers run later and do not depend on each other. They check theType,
 * adjust coins, diamonds, avatars or pets through ObjectManager.MyPkgModel or a command, and raise
 * an event named after a NotifyEventTypes value. The class keeps no state of its own.
 */
using Common;
using System.Linq;
/// <summary>
/// Builds requests for the "UserService" purchase calls and applies the purchase locally once the
/// matching response reports SUCESS. Every Action reads its arguments from the string
/// keys "0" and "1" of the incoming object and resends them under the integer keys 0 and 1.
/// </summary>
public class BuyService : Service
{
    public BuyService()
    {
    }
    public void BuyAndUseItemAction(object obj)
    {
        // Key "0" is read three times below and key "1" once; a missing key gives null, and
        // ToString then throws NullReferenceException before any request is sent.
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        hashtable2.Add(0, hashtable["0"].ToString());
        hashtable2.Add(1, hashtable["1"].ToString());
        // The handler is registered before RequestAction is called, tagged with the item id from
        // key "0", so it is already in place when the reply arrives.
        this.AddToResponeInvoker(new ResponeHandle(this.BuyAndUseItemRespone), hashtable["0"].ToString());
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "buyAndUseItem", hashtable2, out hashtable3);
    }
    public void BuyAvatarrAction(object obj)
    {
        // Only key "0" is used here, so the request carries a single value.
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        hashtable2.Add(0, hashtable["0"].ToString());
        this.AddToResponeInvoker(new ResponeHandle(this.BuyAvatarrRespone), hashtable["0"].ToString());
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "buyAvatar", hashtable2, out hashtable3);
    }
    public void BuyCoinAction(object obj)
    {
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        // int.Parse throws FormatException unless key "0" holds a decimal integer such as "2".
        // Unlike the string-based actions, the id goes out as an int, while key "1" is forwarded
        // as the original object rather than as a string.
        int num = int.Parse(hashtable["0"].ToString());
        hashtable2.Add(0, num);
        hashtable2.Add(1, hashtable["1"]);
        // The tag is the unparsed text of key "0", not the parsed int.
        this.AddToResponeInvoker(new ResponeHandle(this.BuyCoinRespone), hashtable["0"].ToString());
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "buyCoin", hashtable2, out hashtable3);
    }
    public void BuyDiamondAction(object obj)
    {
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        // This has the same shape as BuyCoinAction: an int id and the raw key "1", but a different
        // remote method and handler.
        int num = int.Parse(hashtable["0"].ToString());
        hashtable2.Add(0, num);
        hashtable2.Add(1, hashtable["1"]);
        this.AddToResponeInvoker(new ResponeHandle(this.BuyDiamondRespone), hashtable["0"].ToString());
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "buyDiamond", hashtable2, out hashtable3);
    }
    public void BuyItemAction(object obj)
    {
        // Any exception inside, such as one from a missing key, is caught and dropped, so the
        // caller gets no request and no event.
        try
        {
            System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
            System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
            hashtable2.Add(0, hashtable["0"].ToString());
            hashtable2.Add(1, hashtable["1"].ToString());
            this.AddToResponeInvoker(new ResponeHandle(this.BuyItemRespone), hashtable["0"].ToString());
            System.Collections.Hashtable hashtable3;
            base.RequestAction("UserService", "buyItem", hashtable2, out hashtable3);
        }
        catch (System.Exception)
        {
        }
    }
    public void ExchangeAvatarAction(object obj)
    {
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        // Only key "0" is sent; it is also the tag for ExchangeAvatarRespone.
        hashtable2.Add(0, hashtable["0"].ToString());
        this.AddToResponeInvoker(new ResponeHandle(this.ExchangeAvatarRespone), hashtable["0"].ToString());
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "exchangeAvatar", hashtable2, out hashtable3);
    }
    public void ChargeStarAction(object obj)
    {
        System.Collections.Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
        hashtable2.Add(0, hashtable["0"].ToString());
        // ChargeStar registers with an empty tag; its handler never reads ItemID.
        this.AddToResponeInvoker(new ResponeHandle(this.ChargeStarRespone), string.Empty);
        System.Collections.Hashtable hashtable3;
        base.RequestAction("UserService", "chargeStar", hashtable2, out hashtable3);
    }
    /// <summary>
    /// On success this only raises ActionChargeStar with the result type. The reply table is not
    /// read, and a failed result raises nothing.
    /// </summary>
    private void ChargeStarRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionChargeStar.ToString(), returnRetErrorEventArgs);
        }
    }
    /// <summary>
    /// This mirrors ChargeStarRespone: it raises ActionExchangeAvatar only on success and reads
    /// nothing from the reply.
    /// </summary>
    private void ExchangeAvatarRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionExchangeAvatar.ToString(), returnRetErrorEventArgs);
        }
    }
    /// <summary>
    /// On success, a tag whose first character is "4", e.g. "40012", is parsed to 40012 and passed
    /// to BuyAvatarCommand, together with a flag telling whether the reply contains "_isrmb". Any
    /// other tag only raises ActionBuyItem.
    /// </summary>
    private void BuyItemRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            if (ItemID.Substring(0, 1) == "4")
            {
                new BuyAvatarCommand().Execute(int.Parse(ItemID), responeHashtable.ContainsKey("_isrmb"));
            }
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionBuyItem.ToString(), returnRetErrorEventArgs);
        }
    }
    /// <summary>
    /// Coin packs are fixed tiers chosen by the tag. "0" adds 1000 coins, "1" adds 6000, "2" adds
    /// 12000 and "3" adds 18000, and each also removes 10, 50, 100 or 150 diamonds. For example,
    /// tag "2" without "_isrmb" gives +12000 coins and -100 diamonds.
    /// </summary>
    private void BuyCoinRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            if (ItemID == "0")
            {
                ObjectManager.MyPkgModel.AddCoin(1000);
                // The "_isrmb" key only decides whether diamonds are charged locally; coins are
                // added either way.
                if (!responeHashtable.ContainsKey("_isrmb"))
                {
                    ObjectManager.MyPkgModel.DelDiamond(10);
                }
            }
            else if (ItemID == "1")
            {
                ObjectManager.MyPkgModel.AddCoin(6000);
                if (!responeHashtable.ContainsKey("_isrmb"))
                {
                    ObjectManager.MyPkgModel.DelDiamond(50);
                }
            }
            else if (ItemID == "2")
            {
                ObjectManager.MyPkgModel.AddCoin(12000);
                if (!responeHashtable.ContainsKey("_isrmb"))
                {
                    ObjectManager.MyPkgModel.DelDiamond(100);
                }
            }
            else if (ItemID == "3")
            {
                ObjectManager.MyPkgModel.AddCoin(18000);
                if (!responeHashtable.ContainsKey("_isrmb"))
                {
                    ObjectManager.MyPkgModel.DelDiamond(150);
                }
            }
            else
            {
                // Any other tag adds 0 coins and still reaches the event below, so listeners see a
                // success with no coin change.
                ObjectManager.MyPkgModel.AddCoin(0);
            }
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), returnRetErrorEventArgs);
        }
    }
    private void BuyDiamondRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The tag is parsed as an int to look up the shop entry. The diamonds added are that
            // entry's GoodsBuyNum, not a value taken from the reply.
            global::DiamondShopItemData diamondShopItemData = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            ObjectManager.MyPkgModel.AddDiamond(diamondShopItemData.GoodsBuyNum);
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            // This raises ActionBuyCoin, the same event name that BuyCoinRespone uses.
            base.RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), returnRetErrorEventArgs);
        }
    }
    private void BuyAvatarrRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // SingleOrDefault finds the AvatarList entry whose AvatarID equals the parsed tag and
            // throws if two entries match. int.Parse runs once per element inside the lambda.
            global::AvatarData avatarData = ObjectManager.MyPkgModel.AvatarList.SingleOrDefault((AvatarData item) => item.AvatarID == int.Parse(ItemID));
            ObjectManager.MyPkgModel.BuyAvatar(avatarData);
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionBuyAvatar.ToString(), returnRetErrorEventArgs);
        }
    }
    /// <summary>
    /// Unlike the other handlers, this one raises ActionUseDragonFly after the if block. It
    /// therefore fires on failure too, carrying theType.
    /// </summary>
    private void BuyAndUseItemRespone(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // When the reply has "_isrmb", the pet is granted from the reply with no local
            // deduction. Otherwise only tags starting with "5" are handled, and other tags change
            // nothing.
            if (responeHashtable.ContainsKey("_isrmb"))
            {
                new BuyPetCommand().Execute(responeHashtable);
            }
            else if (ItemID.Substring(0, 1) == "5")
            {
                // The egg is matched by comparing the string form of EggID with the tag, e.g.
                // EggID 5003 matches "5003". Its PriceType decides whether PetPrice comes off
                // coins or diamonds; any other PriceType charges nothing before BuyPetCommand
                // runs.
                global::PetEggData petEggData = ObjectManager.MyPkgModel.PetEggList.SingleOrDefault((PetEggData item) => item.EggID.ToString() == ItemID);
                if (petEggData.PriceType == PriceType.Coin)
                {
                    ObjectManager.MyPkgModel.DelCoin(petEggData.PetPrice);
                }
                else if (petEggData.PriceType == PriceType.Diamond)
                {
                    ObjectManager.MyPkgModel.DelDiamond(petEggData.PetPrice);
                }
                new BuyPetCommand().Execute(responeHashtable);
            }
        }
        ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
        returnRetErrorEventArgs.RetType = theType;
        base.RaiseEvent(NotifyEventTypes.ActionUseDragonFly.ToString(), returnRetErrorEventArgs);
    }
    /// <summary>
    /// No events are subscribed; this service only reacts to responses.
    /// </summary>
    protected override void RegisterEventHandler()
    {
    }
}
