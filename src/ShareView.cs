/*
 * Two-step share dialog: SetData shows the platform picker with the given text, each platform
 * button swaps to the share group and records the choice, and ShareButton sends the text to that
 * platform.
 */
using UnityEngine;

public class ShareView : MonoBehaviour
{
    public UILabel DetailLable;

    public GameObject SelectGroup;
    public GameObject ShareGroup;

    private PlatformType m_platform;

    public void SetData(string context)
    {
        // Resetting the groups here makes each share start at the picker.
        SelectGroup.SetActive(true);
        ShareGroup.SetActive(false);

        DetailLable.text = context;
    }
    /// <summary>
    /// Weibo and QQ Zone share the text together with the screenshot at persistentDataPath +
    /// "/Screenshot.png"; IAround sends text only.
    /// </summary>
    private void ShareButton()
    {
        switch (m_platform)
        {
            case PlatformType.TencentWeibo:
                AndroidNet_ShareApi.Instance.ShareTencentWeibo(DetailLable.text, Application.persistentDataPath + "/Screenshot.png");
                break;
            case PlatformType.QQZone:
                AndroidNet_ShareApi.Instance.ShareQQZone(DetailLable.text, Application.persistentDataPath + "/Screenshot.png");
                break;
            case PlatformType.IAround:
                AndroidNet_ShareApi.Instance.ShareIAround(DetailLable.text);
                break;
            case PlatformType.SinaWeibo:
                AndroidNet_ShareApi.Instance.ShareSinaWeibo(DetailLable.text, Application.persistentDataPath + "/Screenshot.png");
                break;
            default:
                break;
        }
        // After dispatching, the loading notice is shown.
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
    }

    private void CancelButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseShare, string.Empty, string.Empty);

    }

    /// <summary>
    /// Platform buttons hide the picker and remember which platform ShareButton uses.
    /// </summary>
    private void XinLangWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform=PlatformType.SinaWeibo;
    }
    private void TencentWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.TencentWeibo;
    }
    private void QQKongJianButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.QQZone;
    }
    private void IAroundButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.IAround;
    }
}
