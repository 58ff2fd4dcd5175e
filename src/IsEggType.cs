/// <summary>
/// What a pet list entry holds: an egg, a pet, or nothing valid.
/// </summary>
public enum IsEggType
{
    egg,
    pet,
    ErrorData,
}
