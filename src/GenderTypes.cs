/// <summary>
/// Gender of the chosen avatar.
/// </summary>
public enum GenderTypes
{
    Male,
    Female,
}
