/// <summary>
/// Texts of the language table. The value is the row ID in LanguageDB
/// (CommonTools.LanguageEnumToContentString looks up ((int)type).ToString()). Numbered from 1, as
/// the project's data-facing enums are.
/// </summary>
public enum LanguageType
{
    CheckingVersion = 1,
    LoadingData = 2,
    LoadingGame = 3,
    LoginErrorContent = 4,
    NetOutTimeErrorContent = 5,
    GameRestartContent = 6,
    NotEnoughCoinContent = 7,
    NotEnoughDiamondContent = 8,
    HowToGetDiamond = 9,
    BuyItemNeed_Level = 10,
    BuyItemNeedsLevel_LevelNum = 11,
    ItemNeedsLevel_ItemName_Level = 12,
    UseAvatarSucess = 13,
    SendEnergySucess = 14,
    SendEnergyFailed = 15,
    AchiComplete_Name = 16,
    AchiCompleteGetDiamond_Num = 17,
    TaskUseOut = 18,
}
