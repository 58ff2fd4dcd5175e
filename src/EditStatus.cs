/// <summary>
/// What the level editor is doing: choosing a level, or editing a normal or fever level.
/// </summary>
public enum EditStatus
{
    SelecttingGameLevel,
    NormalGameLevel,
    FeverTimeLevel,
}
