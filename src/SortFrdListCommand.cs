/// <summary>
/// 好友排序
/// </summary>
public class SortFrdListCommand : Command
{
    public void Execute()
    {
        // Orders the friends by descending score and renumbers their SortName.
        ObjectManager.MyFrdModel.SortFriendsList();
    }
}
