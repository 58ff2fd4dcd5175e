/// <summary>
/// Level kinds. Normal and Common are other names of NormalLevel: callers ask for NormalLevel and
/// test for Normal or Common, so all three must be the same value.
/// </summary>
public enum LevelTypes
{
    NormalLevel = 0,
    FeverLevel = 1,
    Normal = NormalLevel,
    Common = NormalLevel,
}
