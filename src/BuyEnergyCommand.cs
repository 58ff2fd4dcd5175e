/// <summary>
/// 购买体力
/// </summary>
public class BuyEnergyCommand:Command
{
}
