/*
 * Builds one level's models: a safe platform, the physical items and the collectable items. They
 * come from config tables keyed by level ID or, for bonus levels, from a row picked at random by
 * the player's progress. Letter and power-up slots become concrete item IDs through weighted
 * random draws before their models are made. Normal levels also get breakable lines for a
 * hundredth level and for friends' best levels inside the group's eight-level range.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelModel : Model
{
    public List <PhyItemModel> NetPhysicalItemDatas = new List<PhyItemModel>();
    public List <ItemModel> NetItemDatas= new List<ItemModel>();

    public List<PhyItemModel> PhyItemModels{ get; private set; }//物理平台
    public List<ItemModel> ItemModels{ get; private set; }//道具
    public LevelTypes LevelType{ get; private set; }//关卡类型
    public PlatformModel SafePlatformModel{ get; private set; }//安全平台

    public int MyLevelID { get; set; }
    /// <summary>
    /// Group index; the breakable lines derive their eight-level range from it.
    /// </summary>
    public int GroupIndex { get; set; }

    public int Difficulty { get; set; }

    public void Init(int index, LevelTypes type, string LevelID)
    {
        
        GetMapInfoFromAcess(index, type, LevelID);
    }
    private bool m_isDebug = false;
    public bool m_isFile = false;
    private void CreatPhyItemModels(PhysicalItemData[] physicalItemData)
    {
        //物理平台
        if (PhyItemModels == null)
        {
            // Lists are created once and then only appended to, so building twice on one instance
            // adds to the earlier models.
            PhyItemModels = new List<PhyItemModel>();
        }

        physicalItemData.ApplyAllItem((PhysicalItemData item) =>
        {
            // The factory supplies a model for the item's ID, which is filled from the item data
            // before being kept.
            var model = ModelFactory.GetPhyItemModelByID(item.ID);

            model.InitData(item);
            PhyItemModels.Add(model);
        });
    }

    /// <summary>
    /// Builds from loaded level XML instead of config tables; the level ID argument is replaced by
    /// the file name and only logged.
    /// </summary>
    private void GetMapInfoFromFile(int index, LevelTypes type, string LevelID)
    {
        CreatSafePlatform();

             LevelID = XMLData.Instance.gameLevelXMLs[index].MyFileName;
            if(m_isDebug)
            NGUIDebug.Log(LevelID);
            if (type == LevelTypes.NormalLevel)
            {
                CreatPhyItemModels(XMLData.Instance.gameLevelXMLs[index].PhysicalItemsData.ToArray());
                CreatItemModels(XMLData.Instance.gameLevelXMLs[index].LetterItemHoleDatas.ToArray());
                CreatItemModels(XMLData.Instance.gameLevelXMLs[index].CoinGroupItemHoleDatas.ToArray());
                CreatItemModels(XMLData.Instance.gameLevelXMLs[index].NonTransfigurationItemsDatas.ToArray());
                Difficulty = XMLData.Instance.gameLevelXMLs[index].MyDifficulty;
            }
            else if (type == LevelTypes.FeverLevel)
            {
                //生成关卡
                int count;
                // The bonus row window rises with player level. Unity's integer Random.Range
                // excludes the upper bound, so level 15 draws a row from 10 to 29.
                if (ObjectManager.MyPkgModel.Level <= 10)
                {
                    count = UnityEngine.Random.Range(0, 20);
                }
                else if (ObjectManager.MyPkgModel.Level > 10 && ObjectManager.MyPkgModel.Level <= 20)
                {
                    count = UnityEngine.Random.Range(10, 30);
                }
                else if (ObjectManager.MyPkgModel.Level > 20 && ObjectManager.MyPkgModel.Level <= 30)
                {
                    count = UnityEngine.Random.Range(20, 40);
                }
                else
                {
                    count = UnityEngine.Random.Range(30, 50);
                }
                CreatPhyItemModels(XMLData.Instance.bonusTimeXMLs[count].PhysicalItemsData.ToArray());
                CreatItemModels(XMLData.Instance.bonusTimeXMLs[count].LetterItemHoleDatas.ToArray());
                CreatItemModels(XMLData.Instance.bonusTimeXMLs[count].CoinGroupItemHoleDatas.ToArray());
            }
            // GroupIndex gets the value from before the post-increment.
            GroupIndex = index++;
            LevelType = type;
    }

    /// <summary>
    /// 解析Levels配置表
    /// </summary>
    /// <param name="index">关卡的索引号用来取第几个关卡的数据</param>
	/// <param name="type">关卡的类型主题关卡还是挑战关卡</param>
    /// <param name="levelID">关卡编号GOOD VERY EX</param>
    private void GetMapInfoFromAcess(int index, LevelTypes type, string levelID)
    {
        if (m_isDebug)
            NGUIDebug.Log(levelID);
        CreatSafePlatform();

        // Set first because CreatBrkLines reads GroupIndex; the post-increment leaves the stored
        // value unchanged.
        GroupIndex = index++;
        if (type == LevelTypes.NormalLevel)
        {
            PhysicalItemAccestDatas physicalItem = ConfigManager.Instance.PhysicalItemAccestDatasDictionary[levelID];
            LetterItemAccestDatas letter = ConfigManager.Instance.LetterItemAccestDatasDictionary[levelID];
            ItemGroupAccestDatas group = ConfigManager.Instance.GroupItemAccestDatasDictionary[levelID];
            NonTransfigurationItemAccestDatas nonTransfigurationItem = ConfigManager.Instance.NonTransfigurationItemAccestDatasDictionary[levelID];
            GuideAccestDatas guide = ConfigManager.Instance.GuideAccestDatasDictionary[levelID];

            Difficulty = physicalItem.Difficulty;
            // levelID must be an integer string or int.Parse throws.
            MyLevelID = int.Parse(levelID);
            // Physical items come first so PhyItemModels exists before CreatBrkLines adds lines to
            // it.
            CreatPhyItemModels(physicalItem._PhysicalItemData);
            CreatItemModels(letter._LetterItemHoleData);
            CreatItemModels(group._ItemGroupData);
            CreatItemModels(nonTransfigurationItem._NonTransfigurationItemHoleData);
            CreatItemModels(guide._GuideDatas);
            // The lines of the friends' best levels and of each hundredth level in this group.
            CreatBrkLines();

        }
        else
        {
            int count;
            // For example, position level 120 draws an index from 20 to 49.
            if (ObjectManager.MyMeldaraModel.PosLevel <= 50)
            {
                count = UnityEngine.Random.Range(0, 30);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 50 && ObjectManager.MyMeldaraModel.PosLevel <= 100)
            {
                count = UnityEngine.Random.Range(10, 40);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 100 && ObjectManager.MyMeldaraModel.PosLevel <= 150)
            {
                count = UnityEngine.Random.Range(20, 50);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 150 && ObjectManager.MyMeldaraModel.PosLevel <= 200)
            {
                count = UnityEngine.Random.Range(30, 60);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 200 && ObjectManager.MyMeldaraModel.PosLevel <= 300)
            {
                count = UnityEngine.Random.Range(40, 70);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 300 && ObjectManager.MyMeldaraModel.PosLevel <= 400)
            {
                count = UnityEngine.Random.Range(50, 80);
            }
            else if (ObjectManager.MyMeldaraModel.PosLevel > 400 && ObjectManager.MyMeldaraModel.PosLevel <= 500)
            {
                count = UnityEngine.Random.Range(60, 90);
            }
            else
            {
                count = UnityEngine.Random.Range(70, 100);
            }
            // One random index serves the physical, letter and group tables, so all three parts
            // come from the same row.
            CreatPhyItemModels(ConfigManager.Instance.BonusTimePhysicalItemAccestDatas[count]._PhysicalItemData);
            CreatItemModels(ConfigManager.Instance.BonusTimeLetterItemAccestDatas[count]._LetterItemHoleData);
            CreatItemModels(ConfigManager.Instance.BonusTimeGroupItemAccestDatas[count]._ItemGroupData);
        }
        LevelType = type;
    }

    /// <summary>
    /// 创建安全平台
    /// </summary>
    private void CreatSafePlatform()
    {
        // A new safe platform replaces any earlier one on each build, at a fixed config ID with X
        // zero and Y -96.
        SafePlatformModel = new PlatformModel();

        PhysicalItemData data = new PhysicalItemData()
        {
            ID = 1001004,
            PosY = -96,
        };

        SafePlatformModel.InitData(data);
    }

    /// <summary>
    /// 根据Item数组创建Item列表
    /// </summary>
    private void CreatItemModels(ItemData[] itemData)
    {
        if (ItemModels == null)
        {
            ItemModels = new List<ItemModel>();
        }

        itemData.ApplyAllItem((ItemData item) =>
        {
            //判断是否为ABCDE字母道具，如果是则按概率生成不同的字母道具
            if (item.ID >= 2002000 && item.ID <= 2002006)
            {
                LetterItemHoleData letterItem = item as LetterItemHoleData;
                // One uniform draw in [0, 1] is compared with running sums of the odds. With B 0.2
                // and O 0.3, a draw of 0.4 fails the first test and passes the second, giving
                // 2002002.
                var odds = UnityEngine.Random.Range(0f, 1f);
                BOdd = float.Parse(letterItem.BOdd);
                NOdd = float.Parse(letterItem.NOdd);
                OOdd = float.Parse(letterItem.OOdd);
                UOdd = float.Parse(letterItem.UOdd);
                SOdd = float.Parse(letterItem.SOdd);
                // A draw above the sum of all five odds matches no test, and the ID keeps its
                // letter-slot value.
                if (odds < BOdd)
                {
                    item.ID = 2002001;
                }
                else if (odds < BOdd + OOdd)
                {
                    item.ID = 2002002;
                }
                else if (odds < BOdd + NOdd + OOdd)
                {
                    item.ID = 2002003;
                }
                else if (odds < BOdd + NOdd + OOdd + UOdd)
                {
                    item.ID = 2002004;
                }
                else if (odds < BOdd + NOdd + OOdd + UOdd + SOdd)
                {
                    item.ID = 2002005;
                }
            }
            //判断是否为道具添加道具数据
            if (item.ID >= 2001001 && item.ID <= 2001007)
            {
                // The cast expects any data with an ID in this range to be power-up slot data; its
                // ID becomes the result of the weighted draw.
                NonTransfigurationItemHoleData nonTransfigurationItem = (NonTransfigurationItemHoleData)item;
                item.ID = NonTransfigurationItemIDCount(nonTransfigurationItem);
            }

            
            // A null from the factory drops the item; only non-null models are initialised and
            // kept.
            var model = ModelFactory.GetItemModelByID(item.ID);
            if (model != null)
            {
                model.InitData(item);
                ItemModels.Add(model);
            }
        });
    }

    /// <summary>
    /// 创建战胜点的线
    /// </summary>
    private void CreatBrkLines()
    {
        // No breakable lines are made while the guide runs.
        if (PlayerSetting.IsGuide)
        {
            return;
        }

        // Eight levels per group: group 12 covers levels 96 to 103.
        int minLevel = GroupIndex * 8;
        int maxLevel = minLevel + 8;
        // A hundredth level lies in range when the two ends fall in different hundreds. For group
        // 12, 96/100 is 0 and 104/100 is 1, so a line for level 100 is added.
        if (minLevel / 100 != maxLevel / 100)
        {
            int levelHundread = maxLevel / 100 * 100;
            BreakableLineModel brkLine = new BreakableLineModel();
            // Lines sit 48 units per level above the group start, less two levels: level 100 in
            // group 12 gives (100 - 96 - 2) * 48 = 96.
            brkLine.InitData(new BreakableLineData()
            {
                ID = 1008001,
                PosY = (levelHundread - minLevel - 2) * 48,
                Value = levelHundread,
            });
            PhyItemModels.Add(brkLine);
        }

        var list = ObjectManager.MyFrdModel.GetBrkLines(minLevel, maxLevel);
        list.ApplyAllItem((item) =>
        {
            // A friend's line is skipped once that friend is marked beaten, but the player's own
            // entry is kept regardless of that flag.
            if (item.IsBeated == false || item.FriendID == PlayerSetting.GameID)
            {
                // Best levels of 10 or below get no line.
                if (item.BestLevel > 10)
                {
                    BreakableLineModel brkLine = new BreakableLineModel();
                    // Friend data makes this a friend or own line; best level 99 in group 12 gives
                    // Y (99 - 96 - 2) * 48 = 48.
                    brkLine.InitData(new BreakableLineData()
                    {
                        ID = 1008001,
                        PosY = (item.BestLevel - minLevel - 2) * 48,
                        FrdData = item,
                    });
                    PhyItemModels.Add(brkLine);
                }
            }
        });
    }

    private float MyPauseFloat(string num)
    {
        if (num == string.Empty)
        {
            return 0;
        }
        else
        {
            return float.Parse(num);
        }
    }
    /// <summary>
    /// Letter odds of the slot being processed, overwritten on each letter slot.
    /// </summary>
    float BOdd;
    float OOdd;
    float NOdd;
    float UOdd;
    float SOdd;
    float Odd;

    /// <summary>
    /// 计算道具出现概率
    /// </summary>
    /// <param name="data"> 传入道具数据包</param>
    /// <returns> 返回道具ID</returns>
    private int NonTransfigurationItemIDCount(NonTransfigurationItemHoleData data)
    {
        var odds = UnityEngine.Random.Range(0, 100);

        var SteelBallOddq = GetIntOdd(data.SteelBallOdd);
        var ShoesOddq = GetIntOdd(data.ShoesOdd);
        var ShieldOddq = GetIntOdd(data.ShieldOdd);
        var RocketOddq = GetIntOdd(data.RocketOdd);
        var ParachuteOddq = GetIntOdd(data.ParachuteOdd);
        var MagnetOddq = GetIntOdd(data.MagnetOdd);
        var AntiMagnetOddq = GetIntOdd(data.AntiMagnetOdd);
        var Odd1 = SteelBallOddq;
        var Odd2 = SteelBallOddq + ShoesOddq;
        var Odd3 = SteelBallOddq + ShoesOddq + ShieldOddq;
        var Odd4 = SteelBallOddq + ShoesOddq + ShieldOddq + RocketOddq;
        var Odd5 = SteelBallOddq + ShoesOddq + ShieldOddq + RocketOddq + ParachuteOddq;
        var Odd6 = SteelBallOddq + ShoesOddq + ShieldOddq + RocketOddq + ParachuteOddq + MagnetOddq;
        var Odd7 = SteelBallOddq + ShoesOddq + ShieldOddq + RocketOddq + ParachuteOddq + MagnetOddq + AntiMagnetOddq;
        if (odds < Odd1)
        {
            return 2001005;
        }
        else if (odds >= Odd1 && odds < Odd2)
        {
            return 2001002;
        }
        else if (odds >= Odd2 && odds < Odd3)
        {
            return 2001001;
        }
        else if (odds >= Odd3 && odds < Odd4)
        {
            return 2001006;
        }
        else if (odds >= Odd4 && odds < Odd5)
        {
            return 2001007;
        }
        else if (odds >= Odd5 && odds < Odd6)
        {
            return 2001003;
        }
        else if (odds >= Odd6 && odds < Odd7)
        {
            return 2001004;
        }
        else
            return 0;

        
    }

    private int GetIntOdd(string Odd)
    {
        // Converts an odds string to whole percent by truncation, so "0.25" gives 25.
        return (int)(float.Parse(Odd) * 100);
    }

}
