/// <summary>
/// 获取好友精力列表
/// </summary>
public class GetEnergyFromFrdView : View
{
	/// <summary>
	/// Holds no state and does nothing when constructed.
	/// </summary>
	public GetEnergyFromFrdView()
	{

	}
}
