/// <summary>
/// Lists the shop's views, numbered implicitly from SelectShop as 0 through Growing as 3.
/// </summary>
public enum ShopStatus
{
    SelectShop,             // 选择商店
    Pet,                    // 宠物
    Avatar,                 // 装饰品
    Growing,                // 养成中心
}
