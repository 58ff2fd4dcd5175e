/*
 * A scene view that registers two event handlers on every start. Only on the first start in a run,
 * it also executes InitGameCommand with Prefabs and switches the UI to Loading. One handler starts
 * a login when the version check passes. The other shows a loading tip and sends two requests once
 * login data arrives.
 */
using UnityEngine;

public class Entrance : View {
    public GameObject[] Prefabs;
    /// <summary>
    /// Static, so it keeps its value across scene reloads. A reload re-registers the handlers but
    /// skips the one-time initialisation.
    /// </summary>
    static bool m_isFirstTime = true;
	// Use this for initialization
	void Start () {
        MyLoad();
	}
	
	void MyLoad () {
        RegistEvent();
        if (m_isFirstTime) {
            m_isFirstTime = false;
            new InitGameCommand().Excute(Prefabs);
            SceneManager.UIChangeTo(UIStatus.Loading, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
	}
    void LoginOKEvent(NotifyArgs e)
    {
        RaiseEvent(NotifyEventTypes.UITipsPopEvent.ToString(), new UITipsPopArgs { Text = CommonTools.LanguageEnumToContentString(LanguageType.LoadingData) });
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.KeepLive, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        ObjectManager.MyPkgModel.RqtUpdateFrdList();
    }
    void CheckOrderOKEvent(NotifyArgs e)
    {
        
        new LoginCommand().Login();
    }
    void RegistEvent() {
        AddEventHandler(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), LoginOKEvent);
        AddEventHandler(NotifyEventTypes.ActionCheckVersionOK.ToString(), CheckOrderOKEvent);
    }
}
