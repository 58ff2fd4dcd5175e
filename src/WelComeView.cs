/*
 * Runs the welcome screen, starting with a connectivity check in Start. With no network it shows a
 * notice and quits after 2.5 seconds; otherwise it starts an additive load of OutsideScene three
 * seconds later. When the load finishes, Update hides the loading text once, raises the tips-down
 * event and starts a version check. A separate login-complete event enables the ready text three
 * seconds later, after which the continue button routes the player to a first screen and destroys
 * the loading UI. An alternate login path chains two callbacks before starting the same scene
 * load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WelComeView : View
{
    public GameObject LoadingText;
    public GameObject ReadyText;
    public GameObject LoadingUI;
    public GameObject LoadingView;

    AsyncOperation async = null;

    /// <summary>
    /// isLogin latches the post-load step so it runs once; isLoginOk blocks GoOnButton until
    /// EnableToClick has run.
    /// </summary>
    bool isLogin;
    bool isLoginOk = false;
    /// <summary>
    /// 是否免费登录
    /// </summary>
    private bool IsAndroid;
    void Awake()
    {
        AddEventHandler(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), LoginOKEvent);
        IsAndroid = false;
    }

    void Start()
    {
        if (IsAndroid == false)
        {
            LoadingText.SetActive(true);
        }
        else
        {
            LoadingText.SetActive(false);
        }
        ReadyText.SetActive(false);
        //断网返回提示
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AndroidNet_ShareApi.Instance.ShowTips("提示", "当前无网络连接,请打开网络重试!");
            StartCoroutine(QuiteApp());

            return;
        }

        if (IsAndroid == false)
        {
            // Invoke finds the method by its name string, so renaming LoadUIScene breaks this call
            // and the one in GetIAroundUserDetailSucess without any compile error.
            Invoke("LoadUIScene", 3f);
        }
    }

    IEnumerator QuiteApp() 
    {
        yield return new WaitForSeconds(2.5f);
        Application.Quit();
    }

    void Update()
    {
        // async stays null until LoadUIScene runs, so nothing happens here during the 3-second
        // delay.
        if (async != null && async.isDone == true && isLogin == false)
        {
            isLogin = true;
            LoadingText.SetActive(false);
            RaiseEvent(NotifyEventTypes.UITipsDown.ToString(),null);
            new CheckVersionCommand().CheckVersionService();
        }
    }


    void LoadUIScene()
    {
        async = Application.LoadLevelAdditiveAsync("OutsideScene");
       
    }

    void LoginOKEvent(NotifyArgs e)
    {
        Invoke("EnableToClick", 3f);
    }

    void EnableToClick()
    {
        ReadyText.SetActive(true);
        isLoginOk = true;
    }

    void GoOnButton()
    {
        if (isLoginOk)
        {
            StartCoroutine(DestroyLoadingUI());
        }
    }

    void OnLoginIAround()
    {
        AndroidNet_IAroundApi.Instance.LoginIAround();
        AddEventHandler(NotifyEventTypes.ActionLoginIAroundSucess.ToString(), LoginIAroundSucess);
        LoadingView.SetActive(true);
    }
    void LoginIAroundSucess(NotifyArgs e)
    {
        AndroidNet_IAroundApi.Instance.GetUserDetail(990211);
        AddEventHandler(NotifyEventTypes.ActionGetIAroundUserDetailSucess.ToString(), GetIAroundUserDetailSucess);
    }
    void GetIAroundUserDetailSucess(NotifyArgs e)
    {
        LoadingText.SetActive(true);
        Invoke("LoadUIScene", 3f);
        LoadingView.SetActive(false);
    }

    /// <summary>
    /// Routing checks the guide flag first, then the daily prize, then the player's level. Up to
    /// level 4 it checks for any pet, from 5 to 8 for any of the first four skills above level 1,
    /// and above 8 for more than one avatar. Without the owned item, Random.Range(0, 100) yields 0
    /// to 99 and only 51 to 99 exceed 50, so the main view is picked 49 times in 100 and the
    /// promotion screen otherwise. The level 5 to 8 branch reads SkillList[0] to [3], so it needs
    /// at least four skills.
    /// </summary>
    IEnumerator DestroyLoadingUI()
    {
            if (PlayerSetting.IsGuide == true)
            {
                //首次进入游戏
                SceneManager.UIChangeToPropaganda(PropagandaType.FirstInGame);
            }
            else if (PlayerSetting.IsGetDaylyPrize == true)
            {
                //跳转每日红包界面
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DaylyFever, UIGameOverSubStatus.Countting);
            }
            else if (ObjectManager.MyPkgModel.Level <= 4)
            {
                //已有宠物
                if (ObjectManager.MyPkgModel.PetList.Count > 0)
                {

                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                }
                else
                {
                    //宣传用宠物
                    SceneManager.UIChangeToPropaganda(PropagandaType.Pet);
                }
            }
            else if (ObjectManager.MyPkgModel.Level <= 8 && ObjectManager.MyPkgModel.Level > 4)
            {
                //已有技能
                if (ObjectManager.MyPkgModel.SkillList[0].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[1].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[2].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[3].CurrentLevel > 1)
                {
                    
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                }
                else
                {
                    int value = UnityEngine.Random.Range(0, 100);
                    if (value > 50)
                    {
                        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                    }
                    else
                    {      //宣传用技能
                        SceneManager.UIChangeToPropaganda(PropagandaType.Growing);
                    }
                }
            }
            else if (ObjectManager.MyPkgModel.Level > 8)
            {
                //已有光环
                if (ObjectManager.MyPkgModel.AvatarList.Count > 1)
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                }
                else
                {
                    int value = UnityEngine.Random.Range(0, 100);
                    if (value > 50)
                    {
                        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                    }
                    else
                    { //宣传用光环
                        SceneManager.UIChangeToPropaganda(PropagandaType.Avatar);
                    }

                }
            }

        // The scene change is requested first, and LoadingUI is destroyed after a 0.01-second
        // wait.
        yield return new WaitForSeconds(0.01f);
        Destroy(LoadingUI);
    }
}
