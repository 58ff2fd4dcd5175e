/// <summary>
/// Adds the level after the current one and, unless the guide flag is set, removes the level before
/// it.
/// </summary>
public class LevelChangeCommand : Command
{
    public void Execute(int currentLevel)
    {
        if (!PlayerSetting.IsGuide)
        {
            PlanetView.Instance.DelLevel(currentLevel - 1);
        }
        PlanetView.Instance.AddLevel(currentLevel + 1);
    }
}
