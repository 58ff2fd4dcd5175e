/// <summary>
/// 根据服务器信息更新未读信件数量
/// </summary>
public class UpdateMessageNumCommand : Command
{
    /// <summary>
    /// Overwrites the unread mail count with the server's value.
    /// </summary>
    public void Execute(int messageCount)
    {
        ObjectManager.MyPkgModel.MessageCount = messageCount;
    }
}
