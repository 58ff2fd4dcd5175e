/// <summary>
/// 打破分割线
/// </summary>
public class BreakLineCommand : Command
{
    public void Execute(BreakTypes type, int value, string iconName)
    {
        // A friend's line stands at that friend's best level: passing it counts the friend as
        // beaten, and the beaten list goes to the server with the run's result. Milestone lines
        // and the player's own line record nothing.
        if (type == BreakTypes.BreakFrdLine)
        {
            ObjectManager.MyFrdModel.BrkLine(value);
        }

        RaiseEvent(NotifyEventTypes.EventBrkLine.ToString(), null);
    }
}
