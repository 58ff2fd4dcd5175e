/// <summary>
/// Kinds of breakable line: a level milestone, the player's own best or a friend's best.
/// </summary>
public enum BreakTypes
{
    BreakNormalLine,
    BreakOwnLine,
    BreakFrdLine,
}
