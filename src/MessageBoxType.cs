/// <summary>
/// Mail types. The value is the mail type number sent by the server and the Id of the mail
/// config row. Numbered from 1, as the project's data-facing enums are.
/// </summary>
public enum MessageBoxType
{
    BeGaveEnergy = 1,
    BeAskedEnergy = 2,
    AskedEnergySuccess = 3,
    BeGaveCoinBySystem = 4,
    BeGaveDiamondBySystem = 5,
    BeGaveCreamBySystem = 6,
    BeGaveEggBySystem = 7,
}
