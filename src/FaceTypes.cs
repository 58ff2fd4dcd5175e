/// <summary>
/// Faces of the character; Normal is 0, the face it starts with.
/// </summary>
public enum FaceTypes
{
    Normal,
    Happy,
    Sad,
    Fear,
}
