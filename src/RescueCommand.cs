/// <summary>
/// Sends a rescue request, passing isRMB as given, which is empty by default.
/// </summary>
public class RescueCommand : Command
{
    public void Excute(string isRMB = "")
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.RescueAction, isRMB);
    }
}
