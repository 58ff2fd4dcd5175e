/*
 * Requests notice information from the init service; this is a MonoBehaviour, not a Command.
 */
using UnityEngine;

public class GetNoticeInfoCommand : MonoBehaviour
{
    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.getNoticeInfoRequest);
    }
}
