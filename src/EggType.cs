/// <summary>
/// Egg kinds; the value is the last digit of the egg ID (5001001 normal, 5001002 special).
/// </summary>
public enum EggType
{
    NormalEgg = 1,
    SpecialEgg = 2,
}
