/// <summary>
/// 取地图
/// </summary>
public class GetMapCommand
{
    /// <summary>
    /// Passes the given string unchanged to the game-play get-map action.
    /// </summary>
    public void Excute(string D)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GetMapAction, D);
    }

}
