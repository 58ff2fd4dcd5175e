public class DiamondShopItemData : PkgDataBase
{
    /// <summary>
    /// ID
    /// </summary>
    public int ItemID;

    /// <summary>
    ///物品名
    /// </summary>
    public string GoodsName;

    /// <summary>
    /// 物品类型
    /// </summary>
    public int GoodsType;

    /// <summary>
    /// 购买一次数量
    /// </summary>
    public int GoodsBuyNum;

    /// <summary>
    /// 商店类型
    /// </summary>
    public int GoodsShopType;

    /// <summary>
    /// 花费的货币类型
    /// </summary>
    public int GoodsPayType;

    /// <summary>
    /// 价格
    /// </summary>
    public int GoodsPrice;

    /// <summary>
    /// 详情
    /// </summary>
    public string GoodsDesciption;

    /// <summary>
    /// 对应的图片名
    /// </summary>
    public string GoodsIconName;
    
    /// <summary>
    /// Separate price for the real-money purchase, alongside GoodsPrice.
    /// </summary>
    public int GoodsPrice_RMB;

}
