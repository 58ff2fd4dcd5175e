/// <summary>
/// Animations that the 3D camera view can play.
/// </summary>
public enum Animation_Type
{
    LevelUpAnimation,
    NumberOneAnimation,
}
