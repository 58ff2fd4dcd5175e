/// <summary>
/// Removes the fever for the given level and adds it for the next level.
/// </summary>
public class FeverChangeCommand : Command
{
    public void Execute(int currentLevel)
    {
        PlanetView.Instance.DelFever(currentLevel);
        PlanetView.Instance.AddFever(currentLevel + 1);
    }
}
