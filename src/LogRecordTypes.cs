/// <summary>
/// Kinds of game records that achievements and tasks count. Names must equal the RecordType
/// strings of the achievement and task configs, which are parsed into this enum.
/// </summary>
public enum LogRecordTypes
{
    HaveScore,
    HavePet,
    HaveLevel,
    HaveCoin,
    HaveArrive,
    HaveDouble,
    GetScore,
    GetEnterFever,
    GetCoin,
    GetClear,
}
