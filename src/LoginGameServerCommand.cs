/*
 * Sends the init service's login request to the game server, with no arguments.
 */
using Common;

/// <summary>
/// 游戏服务器登陆
/// </summary>
public class LoginGameServerCommand : Command
{
    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.LoginAction);
    }
}
