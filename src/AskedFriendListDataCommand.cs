/// <summary>
/// 保存被别人索要精力的用户数据来自网络的命令
/// </summary>
public class AskedFriendListDataCommand : Command
{
	/// <summary>
	/// Holds no state and does nothing when constructed.
	/// </summary>
	public AskedFriendListDataCommand()
	{

	}
}
