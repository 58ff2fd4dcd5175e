/// <summary>
/// Store types of shop rows (GoodsShopType). Daoju is 2, the rows that DiamondShopView also
/// lists as BuyDiamondItem.
/// </summary>
public enum DiamondShopEnumType
{
    Daoju = 2,
}
