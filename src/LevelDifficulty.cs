/// <summary>
/// Difficulty of an editor level; the int value is the difficulty handed to XMLHandler, so D1 is 1.
/// </summary>
public enum LevelDifficulty
{
    D1 = 1,
}
