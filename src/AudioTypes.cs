/// <summary>
/// Game sound effects. AudioManager finds the clip by the member name (GetReward clips add an
/// index, GetReward0 to GetReward7), so names must equal the clip names.
/// </summary>
public enum AudioTypes
{
    Landed,
    DTJump,
    SpringLeaf,
    SpringCloud,
    PlatformBrk,
    BreakLine,
    GetReward,
    GetProp,
    Rocket,
    PetThrowItem,
    FeverEnter,
    Theme,
    MaleDying,
    FemaleDying,
}
