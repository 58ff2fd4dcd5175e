/*
 * Keeps the device awake while running and restores the system sleep setting on quit. Each frame,
 * a pending get-a-pet notice is closed and the main view's shop is opened. Otherwise, Escape (the
 * Android back key) asks for quit confirmation.
 */
using UnityEngine;

public class AppSetting : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//关闭设备的休眠管理功能
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
        // The pet notice check comes first, so Escape is ignored on any frame where that notice is
        // being closed.
        if (SceneManager.NoticeState == UINoticeStatus.GetAPet)
        {
            SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
        }            
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
		    SceneManager.UINotice(UINoticeStatus.QuitConfirm,string.Empty,string.Empty);
		}
	}

    void OnApplicationQuit()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
}
