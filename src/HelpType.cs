/// <summary>
/// Help topics, the Type column of the help config. Numbered from 1, as the project's
/// data-facing enums are.
/// </summary>
public enum HelpType
{
    Prop = 1,
    Avatar = 2,
    Pet = 3,
}
