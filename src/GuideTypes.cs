/// <summary>
/// Guide screens of the tutorial. A guide item's configured Value is cast to this enum, and
/// GuidesManager shows the guide object whose name equals the member name. None shows nothing.
/// </summary>
public enum GuideTypes
{
    None = 0,
    Pet = 1,
    BONUS = 2,
    Exit = 3,
}
