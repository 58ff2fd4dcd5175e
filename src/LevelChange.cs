/// <summary>
/// Its return button switches the UI to the main view's ready state.
/// </summary>
public class LevelChange : View
{
    private void GameRetrunButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }
}
