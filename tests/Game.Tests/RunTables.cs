using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The rows a run needs: the avatar in use, the fever and item-time skills, the safe platform and
/// the friends' line, the items of the test levels, the levels a run asks for (the fixed
/// 10001-10004, the server's map groups 1, 3 and 23: 10005-10024 and 10115-10124, and the guide's
/// 00101-00110) and the 100 bonus levels. Level 10001 holds a letter B, a coin, a score and an exp
/// item, the guide level 00101 the guide's exit; the other levels are empty. Rows with fixed IDs
/// that another part may add too are added only when missing.
/// </summary>
public static partial class TestTables
{
    static partial void FillRun(ConfigManager c)
    {
        c.AvatarDB._dataTable = Add(c.AvatarDB._dataTable, r => r.ID,
            new AvatarConfigData { ID = 4001001, Name = "Normal", AvatarName = "Normal", NeedLevel = "1", CurrencyType = "3", Skills = new string[0] });
        c.GrowingDB._dataTable = Add(c.GrowingDB._dataTable, r => r.ID,
            new GrowingSkillConfigData { ID = 6001003, Name = "ItemTime", MaxLevel = 10, AddPercentPerLevel = 1f },
            new GrowingSkillConfigData { ID = 6001004, Name = "FeverTime", MaxLevel = 10, AddPercentPerLevel = 1.5f });
        c.PhysicalItemDB._dataTable = Add(c.PhysicalItemDB._dataTable, r => r.ID,
            new PhysicalItemConfigData { ID = 1001004, AvatarName = "SafePlatform" },
            new PhysicalItemConfigData { ID = 1008001, AvatarName = "BreakLine" });
        c.ItemDB._dataTable = Add(c.ItemDB._dataTable, r => r.ID,
            Item(2002001, "LetterB", 0), Item(2002002, "LetterO", 0), Item(2002003, "LetterN", 0),
            Item(2002004, "LetterU", 0), Item(2002005, "LetterS", 0),
            Item(2004001, "Coin1", 5), Item(2003001, "Score1", 10), Item(2005001, "Exp1", 3),
            new ItemConfigData { ID = 2001004, AvatarName = "AntiMagnet", Duration = 10 },
            new ItemConfigData { ID = 2008001, AvatarName = "GuideExit", CoinValue = (int)GuideTypes.Exit });
        c.BoostItemDB._dataTable = Add(c.BoostItemDB._dataTable, r => r.ID,
            new BoostItemConfigData { ID = 2001004, Name = "AntiMagnet", LevelLimit = 1, Price = 5 });

        string[] levels = Enumerable.Range(10001, 24).Concat(Enumerable.Range(10115, 10)).Select(i => i.ToString())
            .Concat(Enumerable.Range(101, 10).Select(i => i.ToString("00000"))).ToArray();
        c.PhysicalItemAccestDatas = Levels(c.PhysicalItemAccestDatas, levels, id => new PhysicalItemAccestDatas { _PhysicalItemData = new PhysicalItemData[0] });
        c.LetterItemAccestDatas = Levels(c.LetterItemAccestDatas, levels, id => new LetterItemAccestDatas
        {
            _LetterItemHoleData = id != "10001" ? new LetterItemHoleData[0] : new[]
            {
                new LetterItemHoleData { ID = 2002000, PosX = -20, PosY = 40, BOdd = "1", OOdd = "0", NOdd = "0", UOdd = "0", SOdd = "0" },
            },
        });
        c.GroupItemAccestDatas = Levels(c.GroupItemAccestDatas, levels, id => new ItemGroupAccestDatas
        {
            _ItemGroupData = id != "10001" ? new ItemGroupData[0] : new[]
            {
                new ItemGroupData { ID = 2004001, PosX = 0, PosY = 40 },
                new ItemGroupData { ID = 2003001, PosX = 10, PosY = 40 },
                new ItemGroupData { ID = 2005001, PosX = 20, PosY = 40 },
            },
        });
        c.NonTransfigurationItemAccestDatas = Levels(c.NonTransfigurationItemAccestDatas, levels, id => new NonTransfigurationItemAccestDatas { _NonTransfigurationItemHoleData = new NonTransfigurationItemHoleData[0] });
        c.GuideAccestDatas = Levels(c.GuideAccestDatas, levels, id => new GuideAccestDatas
        {
            _GuideDatas = id != "00101" ? new ItemGuideData[0] : new[] { new ItemGuideData { ID = 2008001, PosY = 60 } },
        });

        string[] bonus = Enumerable.Range(90000, 100).Select(i => i.ToString()).ToArray();
        c.BonusTimePhysicalItemAccestDatas = Levels(c.BonusTimePhysicalItemAccestDatas, bonus, id => new PhysicalItemAccestDatas { _PhysicalItemData = new PhysicalItemData[0] });
        c.BonusTimeLetterItemAccestDatas = Levels(c.BonusTimeLetterItemAccestDatas, bonus, id => new LetterItemAccestDatas { _LetterItemHoleData = new LetterItemHoleData[0] });
        c.BonusTimeGroupItemAccestDatas = Levels(c.BonusTimeGroupItemAccestDatas, bonus, id => new ItemGroupAccestDatas { _ItemGroupData = new ItemGroupData[0] });
    }

    private static ItemConfigData Item(int id, string avatarName, int value)
    {
        return new ItemConfigData { ID = id, AvatarName = avatarName, CoinValue = value };
    }

    private static T[] Add<T>(T[] table, Func<T, int> id, params T[] rows)
    {
        return table.Concat(rows.Where(r => !table.Any(t => id(t) == id(r)))).ToArray();
    }

    private static T[] Levels<T>(T[] table, string[] ids, Func<string, T> make) where T : AccestDatasBase
    {
        return table.Concat(ids.Select(id =>
        {
            T level = make(id);
            level.LevelID = id;
            return level;
        })).ToArray();
    }
}
