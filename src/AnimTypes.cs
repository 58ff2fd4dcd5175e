/// <summary>
/// Body animations of the character; None is 0, no animation played yet.
/// </summary>
public enum AnimTypes
{
    None,
    Stand,
    Walk,
    Run,
    Jump1,
    Jump2,
    Jump3,
    Spring,
    Drop,
    Glide,
    Parachute,
    FeverTime,
}
