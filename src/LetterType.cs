/// <summary>
/// Bonus letters; the name is the letter handed to LetterModel.
/// </summary>
public enum LetterType
{
    B,
    O,
    N,
    U,
    S,
    BONUS,
}
