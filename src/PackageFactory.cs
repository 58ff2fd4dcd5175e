/*
 * Builds runtime data objects for pets, pet eggs, shop items, skills, boost items and avatars by
 * copying fields from the matching row in ConfigManager's tables. It also looks up display text.
 * When no row matches, most builders return an object filled with empty or zero placeholders; the
 * two-argument GetSkillData returns null instead. GetAvatarData builds its skill entries through
 * the one-argument GetSkillData.
 */
using System.Collections.Generic;
using System.Linq;

public class PackageFactory
{
  #region 宠物实例化

  /// <summary>
  /// 宠物实例化
  /// </summary>
  /// <param name="id"></param>
  /// <param name="petLevel"></param>
  /// <returns></returns>
  public static PetData GetPetData(int id, int petLevel)
  {
    PetData data = new PetData();
    data.PetID = id;
    data.PetLevel = petLevel;
    data.IsUsing = false;

    PetConfigData _PetData = ConfigManager.Instance.GetPetByID(id);

    if (_PetData != null)
    {
      data.PetName = _PetData.Name;
      data.PetDetail = _PetData.Remark;
      data.AvatarName = _PetData.AvatarName;
      data.IconName = _PetData.IconName;
      data.Quality = _PetData.Quality;
      data.consts = _PetData.Consts;
      data.Remark = _PetData.Remark;
      data.Interval = _PetData.Interval;
    }
    else
    {
      // With no config row, the pet keeps its ID and level but gets placeholder text and quality
      // 0; consts, Remark and Interval keep their defaults.
      data.PetName = "没有宠物";
      data.PetDetail = string.Empty;
      data.AvatarName = string.Empty;
      data.IconName = string.Empty;
      data.Quality = 0;
    }

    return data;
  }

  /// <summary>
  /// 获取宠物蛋实例
  /// </summary>
  /// <param name="id"></param>
  /// <returns></returns>
  public static PetEggData GetPetEggData(int id)
  {
    PetEggData data = new PetEggData();
    data.EggID = id;

    ShopConfigData _PetData = ConfigManager.Instance.GetShopItemByID(id);

    if (_PetData != null)
    {
      data.PetName = _PetData.GoodsName;
      data.PetDetail = _PetData.des;
      data.PetPrice = _PetData.price;
      // PayType numbers the currencies as PriceType does: 1 diamonds, 2 money, 3 coins.
      data.PriceType = (PriceType)_PetData.PayType;

      // The egg type comes from the last decimal digit of the ID: 41 ends in 1 and gives
      // NormalEgg, 42 gives SpecialEgg, and any other digit leaves MyType at its default.
      if (id.ToString().Substring(id.ToString().Length - 1, 1) == "1")
      {
        data.MyType = EggType.NormalEgg;
      }
      else if(id.ToString().Substring(id.ToString().Length - 1, 1) == "2")
      {
        data.MyType = EggType.SpecialEgg;
      }

      data.IsUsing = false;
      data.IsOwn = false;
    }
    else
    {
      // For an unknown ID only the name and detail are set, with the ID text as the detail; price,
      // IsUsing and IsOwn keep their defaults.
      data.PetName = "无效ID";
      data.PetDetail = id.ToString();
    }

    return data;
  }

  #endregion

  /// <summary>
  /// 获取商店宝石项
  /// </summary>
  /// <param name="id"></param>
  /// <returns></returns>
  public static DiamondShopItemData GetDiamondShopItemData(int id)
  {
    DiamondShopItemData data = new DiamondShopItemData();
    data.ItemID = id;

    // Reads the same shop table as GetPetEggData; an unknown ID gets empty strings and zeros.
    ShopConfigData _PetData = ConfigManager.Instance.GetShopItemByID(id);

    if (_PetData != null)
    {
      data.GoodsName = _PetData.GoodsName;
      data.GoodsDesciption = _PetData.des;
      data.GoodsPrice = _PetData.price;
      data.GoodsBuyNum = _PetData.GoodsNum;
      data.GoodsIconName = _PetData.IconName;
      data.GoodsPayType = _PetData.PayType;
      data.GoodsShopType = _PetData.StoreType;
      data.GoodsType = _PetData.GoodsType;
    }
    else
    {
      data.GoodsName = string.Empty;
      data.GoodsDesciption = string.Empty;
      data.GoodsPrice = 0;
      data.GoodsBuyNum = 0;
      data.GoodsIconName = string.Empty;
      data.GoodsPayType = 0;
      data.GoodsShopType = 0;
      data.GoodsType = 0;
    }

    return data;
  }

  /// <summary>
  /// 获取技能实例
  /// </summary>
  /// <param name="id"></param>
  /// <param name="level"></param>
  /// <returns></returns>
  public static SkillData GetSkillData(int id, int level)
  {
    SkillData skillData = new SkillData();
    skillData.SkillID = id;
    skillData.CurrentLevel = level;

    // SingleOrDefault throws InvalidOperationException if more than one row has this ID.
    GrowingSkillConfigData _SkillData = ConfigManager.Instance.GrowingDB._dataTable.SingleOrDefault(item => item.ID == id);
    if (_SkillData != null)
    {
      skillData.SkillName = _SkillData.Name;
      skillData.AddPercentPerLevel = _SkillData.AddPercentPerLevel;
      skillData.SkillDetail = _SkillData.Detail;
      skillData.BasePrice = _SkillData.LevelPrice;
      skillData.AvatarName = _SkillData.AvatarName;
      skillData.maxLevel = _SkillData.MaxLevel;
      return skillData;
    }

    // Unlike the other builders, an unknown skill gives null, so callers must check the result.
    return null;
  }

  /// <summary>
  /// 获取道具实例
  /// </summary>
  /// <param name="itemID"></param>
  /// <param name="ownedNum"></param>
  /// <returns></returns>
  public static BoostData GetBoostData(int itemID, int ownedNum)
  {
    BoostData data = new BoostData();
    data.ID = itemID;
    data.OwnCount = ownedNum;

    BoostItemConfigData _BoostData = ConfigManager.Instance.BoostItemDB._dataTable.SingleOrDefault(item => item.ID == itemID);
    if (_BoostData != null)
    {
      data.LevelLimit = _BoostData.LevelLimit;
      data.Name = _BoostData.Name;
      data.Price = _BoostData.Price;
      data.LocationIndex_ObjectName = _BoostData.LocationIndex_ObjectName;
      data.IconName = _BoostData.IconName;
      data.Desciption = _BoostData.Desciption;
    }
    else
    {
      data.LevelLimit = 0;
      data.Name = string.Empty;
      data.Price = 0;
      data.LocationIndex_ObjectName = string.Empty;
      // An unknown boost still gets a fixed icon name, so the icon field is never empty.
      data.IconName = "icon_kong";
      data.Desciption = string.Empty;
    }

    return data;
  }

  /// <summary>
  /// 获取技能配置数据
  /// </summary>
  /// <param name="skillID"></param>
  /// <returns></returns>
  public static AbilitySkillData GetSkillData(int skillID)
  {
    AbilitySkillData data = new AbilitySkillData();
    // This overload is chosen by argument count; it reads SkillDB rather than GrowingDB and never
    // returns null.
    SkillConfigData _SkillConfigData = ConfigManager.Instance.SkillDB._dataTable.SingleOrDefault(item => item.SkillID == skillID);
    if (_SkillConfigData != null)
    {
      data.IconName = _SkillConfigData.IconName;
      data.SkillDescription = _SkillConfigData.SkillDescription;
      data.SkillID = _SkillConfigData.SkillID;
      data.SkillName = _SkillConfigData.SkillName;
      data.SkillParam = _SkillConfigData.SkillParam;
      data.SkillType = _SkillConfigData.SkillType;
    }
    else
    {
      data.IconName = string.Empty;
      data.SkillDescription = string.Empty;
      data.SkillID = 0;
      data.SkillName = string.Empty;
      // A one-element array keeps index 0 in range for code that reads the first parameter, though
      // that element is null.
      data.SkillParam = new string[1];
      data.SkillType = default(SkillType);
    }
    return data;
  }

  /// <summary>
  /// 获取角色配置数据
  /// </summary>
  /// <param name="avatarID"></param>
  /// <returns></returns>
  public static AvatarData GetAvatarData(int avatarID)
  {
    // FirstOrDefault takes the first row when IDs repeat, where the SingleOrDefault lookups above
    // would throw.
    AvatarConfigData _AvatarConfigData = ConfigManager.Instance.AvatarDB._dataTable.FirstOrDefault(item => item.ID == avatarID);
    AvatarData data = new AvatarData();
    // Skills is created before the branch, so even an unknown avatar returns an empty list rather
    // than null.
    data.Skills = new List<AbilitySkillData>();
    if (_AvatarConfigData != null)
    {
      data.AvatarID = _AvatarConfigData.ID;
      data.Name = _AvatarConfigData.Name;
      data.AvatarName = _AvatarConfigData.AvatarName;
      data.AvatarDetail = _AvatarConfigData.Detail;
      data.AvatarPrice = _AvatarConfigData.Price;
      // int.Parse throws FormatException if the config text is not a whole number.
      data.AvatarPayType = int.Parse(_AvatarConfigData.CurrencyType);
      data.NeedLevel = int.Parse(_AvatarConfigData.NeedLevel);
      data.ScoreAdd = _AvatarConfigData.ScoreAdd;
      // Each skill ID string is parsed and built through the one-argument GetSkillData, so an
      // unknown ID adds a placeholder entry instead of null.
      _AvatarConfigData.Skills.ApplyAllItem(item => data.Skills.Add(PackageFactory.GetSkillData(int.Parse(item))));
    }
    else
    {
      data.AvatarID = 0;
      data.AvatarName = "无形象";
      data.AvatarDetail = string.Empty;
      data.AvatarPrice = 0;
    }

    return data;
  }

  /// <summary>
  /// 获取提示语
  /// </summary>
  /// <param name="ID"></param>
  /// <returns></returns>
  public static string GetContentByID(string ID)
  {
    LanguageConfigData _Data = ConfigManager.Instance.LanguageDB._dataTable.FirstOrDefault(item => item.ID == ID);
    string result;
    if (_Data != null)
    {
      // Only the ContentSC column is used; an unknown ID gives a fixed message string instead of
      // null.
      result = _Data.ContentSC;
    }
    else
    {
      result = "提示语不存在";
    }

    return result;
  }
}
