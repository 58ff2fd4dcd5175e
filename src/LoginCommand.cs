/*
 * Shows a loading tip, then logs into the gate server with the player's platform ID through the
 * SNS service.
 */
using System;
using Common;

/// <summary>
/// 网关登陆
/// </summary>
public class LoginCommand : Command
{
    public void Login()
    {
        SceneManager.UITip(CommonTools.LanguageEnumToContentString(LanguageType.LoadingGame));
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerAction, PlayerSetting.PlatformID);
    }
}
