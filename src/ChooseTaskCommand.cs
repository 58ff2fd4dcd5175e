/// <summary>
/// Asks the task model to choose a task; no input is needed.
/// </summary>
public class ChooseTaskCommand : Command
{
    public void Execute()
    {
        ObjectManager.MyTaskModel.ChooseTask();
    }
}
