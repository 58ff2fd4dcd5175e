using System.Linq;

/// <summary>
/// The shop's rows. Pets 3001001-3001005 are the ones the server's eggs hatch (the player starts
/// with the first); avatars are named after MeldaraTypes (4001001 worn at start, 40011xx female);
/// growing skills 6001001-6001004. Goods: eggs 50010xx (the last digit is the egg type), the coin
/// packs 5001101-5001104 that DiamondShopItemView maps to the server's packs, the diamond pack
/// 5001201 as the server sells it, cream 5001301 (the server's pack of 100). PayType and
/// CurrencyType number the currencies as PriceType: 1 diamonds, 2 money, 3 coins.
/// </summary>
public static partial class TestTables
{
    static partial void FillShop(ConfigManager c)
    {
        c.PetDB._dataTable = c.PetDB._dataTable.Concat(Enumerable.Range(1, 5).Select(q => new PetConfigData
        {
            ID = 3001000 + q, Name = "宠物" + q, AvatarName = "Pet" + q, IconName = "icon_pet" + q, Quality = q,
            Interval = 10, Floor = 5, ItemList = new string[0], ItemPro = new string[0], Remark = q == 2 ? "产出金币" : string.Empty,
            ExtraAdd = 0.05f * q, ExtraUpdate = 0.01f, FeverAdd = q, CloneNum = q / 3, CloneTime = 0.2f,
            Consts = new[] { "20", "40", "60", "80", "100", "120", "140", "160", "180" },
        })).ToArray();

        c.AvatarDB._dataTable = c.AvatarDB._dataTable.Concat(new[]
        {
            Avatar(4001001, "Normal", "1", "3", 0),
            Avatar(4001002, "Ninja", "1", "3", 800),
            Avatar(4001003, "Paratrooper", "30", "3", 500),
            Avatar(4001004, "RocketMan", "1", "3", 999999),
            Avatar(4001101, "Princess", "1", "1", 20),
            Avatar(4001102, "Magician", "1", "1", 9999),
        }).ToArray();

        c.GrowingDB._dataTable = c.GrowingDB._dataTable.Concat(new[] { 1f, 1f, 1f, 1.5f }.Select((add, i) => new GrowingSkillConfigData
        {
            ID = 6001001 + i, Name = "技能" + (i + 1), Detail = "效果+{0}", MaxLevel = 10, AddPercentPerLevel = add, LevelPrice = 100, AvatarName = "icon_skill" + (i + 1),
        })).ToArray();

        c.DiamondShopDB._dataTable = c.DiamondShopDB._dataTable.Concat(new[]
        {
            Goods(5001001, "普通彩蛋", 3, 3, 1000, 1),
            Goods(5001002, "极品彩蛋", 3, 1, 10, 1),
            Goods(5001101, "1000金币", 4, 1, 10, 1000),
            Goods(5001102, "6000金币", 4, 1, 50, 6000),
            Goods(5001103, "12000金币", 4, 1, 100, 12000),
            Goods(5001104, "18000金币", 4, 1, 150, 18000),
            Goods(5001201, "60钻石", 2, 2, 6, 60),
            Goods(5001301, "100精华", 5, 1, 10, 100),
        }).ToArray();
    }

    private static AvatarConfigData Avatar(int id, string avatarName, string needLevel, string currency, int price)
    {
        return new AvatarConfigData { ID = id, Name = avatarName, AvatarName = avatarName, NeedLevel = needLevel, CurrencyType = currency, Price = price, Skills = new string[0] };
    }

    private static ShopConfigData Goods(int id, string name, int store, int pay, int price, int num)
    {
        return new ShopConfigData { GoodsID = id.ToString(), GoodsName = name, StoreType = store, PayType = pay, price = price, GoodsNum = num, des = name, IconName = "icon_" + id };
    }
}
