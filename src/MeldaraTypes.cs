/// <summary>
/// Character looks. Names must equal the avatar names of the avatar config, which are parsed
/// into this enum; the transform looks follow the order of their items (2006001 to 2006005).
/// </summary>
public enum MeldaraTypes
{
    Normal,
    Princess,
    Ninja,
    Paratrooper,
    RocketMan,
    Magician,
    DeathWarrior,
}
