/// <summary>
/// Moves the game manager into its main game state.
/// </summary>
public class EnterPlanetCommand : Command
{
    public void Execute()
    {
        GameManager.Instance.GotoState(GameManager.GameState.MainGame);
    }
}
