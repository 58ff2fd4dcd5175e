/// <summary>
/// 宠物升级
/// </summary>
public class PetLevelUpCommand : Command
{
    /// <summary>
    /// 宠物升级后修改本地缓存数据，重新显示View界面。
    /// </summary>
    /// <param name="petID">宠物ID</param>
    public void Execute(string petID)
    {
        // Only sends the request; local data changes when the reply arrives.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.PetLevelUpAction, petID);
    }

}
