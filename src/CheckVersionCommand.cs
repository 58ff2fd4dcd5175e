/// <summary>
/// Shows a version-check tip, then sends the client's version to the init service's check-version
/// action.
/// </summary>
public class CheckVersionCommand : Command
{
    public void CheckVersionService()
    {
        SceneManager.UITip(CommonTools.LanguageEnumToContentString(LanguageType.CheckingVersion));
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.CheckVersionAction, PlayerSetting.Version);
    }
}
