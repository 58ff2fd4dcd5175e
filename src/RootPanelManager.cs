using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reacts to notified UI events by building, showing, hiding and destroying the top-level views
/// under this panel. Screen changes enter through ChangeUIEvent, which destroys the views of the
/// other top-level states and starts one coroutine for the chosen sub-screen. Popups enter through
/// NoticePopEvent and are drawn on NoticeView. Most sub-screen coroutines first wait for the time
/// PlayCurrentViewOut returns, then call ResetSubUI, then show the new screen and record it in
/// CurrentViewObject.
/// </summary>
public class RootPanelManager : View
{
    /// <summary>
    /// Set in Awake after InitView has run, and read through Instance; it stays null until the
    /// first instance has woken.
    /// </summary>
    private static RootPanelManager m_instance;
    /// <summary>
    /// The prefabs are cloned only when the matching view field compares equal to null, either on
    /// first use or after a state change has destroyed that view.
    /// </summary>
    public GameObject SubViewPrefab;
    public GameObject GuideOverViewPrefab;
    public GameObject GamingViewPrefab;
    public GameObject GameOverViewPrefab;
    public GameObject GuidesPrefab;
    /// <summary>
    /// These references are replaced when ChangeUIEvent destroys and re-creates views, so a copy
    /// taken before a state change can point at a destroyed object afterwards.
    /// </summary>
    public GamingView GamingView;
    public SubView SubView;
    public GameOverView GameOverView;
    public NoticeView NoticeView;
    public TipsView TipsView;
    public GuidesManager GuideManager;
    public GuideOverView GuideOverView;
    public GameObject BGObject;
    /// <summary>
    /// Static copy of BGObject, assigned in InitView during Awake.
    /// </summary>
    public static GameObject MyBGObject;
    public GameObject BottomItemsObjectGroup;
    public static int FirstStartCount = 2;

    private MeldaraModel m_meldaraModle;
    /******************UI状态属性***************************/
    #region UI状态属性
    private UIStatus _MainUIStaus;
    #endregion

    /******************动态图片引用*************************/
    #region 动态图片引用
    public UIAtlas BackGroundAtlas;
    public UIAtlas GamingAtlas;
    public UIAtlas MainAtlas;
    public UIAtlas GameOverAtlas;
    public UIAtlas MissionAtlas;
    public UIAtlas RankAtlas;
    public UIAtlas ReadyAtlas;
    public UIAtlas ShopAtlas;
    public UIAtlas TweenItemAtlas;
    #endregion

    /// <summary>
    /// The screen whose exit animation PlayCurrentViewOut plays next. Each sub-screen coroutine
    /// sets it at its end, and RankReadyViewChangeEvent can also set it.
    /// </summary>
    private GameObject CurrentViewObject;

    public Camera My2DCM;
    /// <summary>
    /// Guards registration so RegisterEventHandler runs once per component lifetime, however often
    /// the component is re-enabled.
    /// </summary>
    bool hasRegist = false;

    public static RootPanelManager Instance { get { return m_instance; } }

    /// <summary>
    /// InitView runs before m_instance is set, so Instance does not yet return this object while
    /// InitView executes.
    /// </summary>
    private void Awake()
    {
        InitView();
        m_instance = this;
    }

    /// <summary>
    /// Starts with NoticeView and the background hidden. The background is switched on again only
    /// by the MainView branch of ChangeUIEvent.
    /// </summary>
    public void InitView()
    {
        MyBGObject = BGObject;
        NoticeView.gameObject.SetActive(false);
        BGObject.SetActive(false);
    }

    /// <summary>
    /// OnEnable fires on every enable, not only the first, so the flag keeps handlers from being
    /// registered again on later enables.
    /// </summary>
    private void OnEnable()
    {
        if (!hasRegist)
        {
            RegisterEventHandler();
            hasRegist = true;
        }
    }
    /// <summary>
    /// Hides the gaming, sub, notice, guide and guide-over views in the coroutine's first step. The
    /// 0.001 s wait comes after them and delays nothing else in this method.
    /// </summary>
    private IEnumerator UIChangeToBonusTime()
    {
        GamingView.gameObject.SetActive(false);
        SubView.gameObject.SetActive(false);
        NoticeView.gameObject.SetActive(false);
        GuideManager.gameObject.SetActive(false);
        GuideOverView.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.001f);
    }

    /// <summary>
    /// Starts the "ViewPopIn" clip on the current screen and returns how long callers wait before
    /// swapping screens. A null or destroyed CurrentViewObject returns 0, because Unity's
    /// overloaded != treats destroyed objects as null. MainView returns a fixed 0.3 s. Another view
    /// with an Animation returns that clip's length. A view without one returns 0. Example: a 0.25
    /// s clip returns 0.25, so the caller's WaitForSeconds(0.25) lets it finish before ResetSubUI
    /// hides the view.
    /// </summary>
    private float PlayCurrentViewOut()
    {
        float totalTime;
        if (CurrentViewObject != null)
        {
            if (CurrentViewObject.animation != null)
            {
                CurrentViewObject.animation.Play("ViewPopIn");
            }
        
            // This check comes before the clip-length branch, so MainView gets 0.3 s even when its
            // own clip length differs.
            if (CurrentViewObject == SubView.MainView.gameObject)
            {
                totalTime = 0.3f;
            }
            else if (CurrentViewObject.animation != null)
            {
                totalTime = CurrentViewObject.animation.GetClip("ViewPopIn").length;
            }
            else
            {
                totalTime = 0f;
            }

        }
        else
        {
            totalTime = 0f;
        }
        return totalTime;
    }

    /// <summary>
    /// Hides the eleven sub-screens listed here. MainView and views outside the list, such as
    /// ReadyView, RankView, PersonalInfoView, NearByView, InvitationView, GetEnergyFromFrdView and
    /// BuyEnegyView, keep their active state across a reset.
    /// </summary>
    private void ResetSubUI()
    {
        SubView.Grid.SetActive(false);
        SubView.SettingView.gameObject.SetActive(false);
        SubView.ShopView.gameObject.SetActive(false);
        SubView.DiamondShopView.gameObject.SetActive(false);
        SubView.MessageView.gameObject.SetActive(false);
        SubView.MissionView.gameObject.SetActive(false);
        SubView.PropagandaView.gameObject.SetActive(false);
        SubView.HelpView.gameObject.SetActive(false);
        SubView.DaylyFeverView.gameObject.SetActive(false);
        SubView.BuyCoinView.gameObject.SetActive(false);
        SubView.buyCreamView.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides ShopView and its four model panels, so afterwards only the panel that UIChangeToShop
    /// picks is turned back on.
    /// </summary>
    private void ResetShop()
    {
        SubView.ShopView.gameObject.SetActive(false);
        SubView.ShopView.GrowingModel.SetActive(false);
        SubView.ShopView.PetModel.SetActive(false);
        SubView.ShopView.SelectModel.SetActive(false);
        SubView.ShopView.AvatarModel.SetActive(false);
    }

    /// <summary>
    /// This is the common sub-screen pattern: run the old screen's exit animation, wait for its
    /// length, reset, show MainView plus the target screen, and record the target in
    /// CurrentViewObject.
    /// </summary>
    private IEnumerator UIChangeToMission()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.MissionView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.MissionView.gameObject;
    }

    /// <summary>
    /// Waits a fixed 0.01 s with no exit animation and leaves CurrentViewObject unchanged. It shows
    /// RankView together with ReadyView and Grid.
    /// </summary>
    private IEnumerator UIChangeToRank()
    {
        yield return new WaitForSeconds(0.01f);
        ResetSubUI();
        SubView.MainView.gameObject.SetActive(true);
        SubView.ReadyView.gameObject.SetActive(true);
        SubView.RankView.gameObject.SetActive(true);
        SubView.Grid.SetActive(true);
    }

    private IEnumerator UIChangeToReady()
    {
        // Raised with Text "1", the value RankReadyViewChangeEvent maps to ReadyView. The event is
        // raised once before the exit animation and once after the screen is shown.
        RaiseEvent(NotifyEventTypes.UIRankReadySwitch.ToString(), new UITipsPopArgs() { Text = "1" });
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        // ChangeUIEvent clears isReady on every change. This line sets it back to true only after
        // the wait, so it stays false while the exit animation plays.
        SceneManager.isReady = true;
        SubView.MainView.gameObject.SetActive(true);
        SubView.ReadyView.gameObject.SetActive(true);
        SubView.Grid.SetActive(true);
        CurrentViewObject = SubView.ReadyView.gameObject;
        RaiseEvent(NotifyEventTypes.UIRankReadySwitch.ToString(), new UITipsPopArgs() { Text = "1" });
    }

    private IEnumerator UIChangeToSetting()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.MainView.gameObject.SetActive(true);
        SubView.SettingView.gameObject.SetActive(true);
        CurrentViewObject = SubView.SettingView.gameObject;
    }

    /// <summary>
    /// ShopStatus picks one of four model panels and the background height: Avatar and Pet put
    /// BGObject at y 1045, Growing and SelectShop at y 730. A ShopStatus outside these four leaves
    /// ShopView open with every model hidden and CurrentViewObject unchanged.
    /// </summary>
    private IEnumerator UIChangeToShop(UIChangeStateArgs theArgs)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        ResetShop();
        SubView.MainView.gameObject.SetActive(true);
        SubView.ShopView.gameObject.SetActive(true);
        switch (theArgs.ShopStatus)
        {
            case ShopStatus.Avatar:
                BGObject.transform.localPosition = new Vector3(0, 1045, 90);
                SubView.ShopView.AvatarModel.SetActive(true);
                // The ready flag reaches the avatar panel right after activation and before the
                // one-frame wait below.
                SubView.ShopView.AvatarModel.GetComponent<AvatarmodelView>().SetIsToReady(theArgs.IsToReady);
           
                // WaitForSeconds(0.001f) resumes on a later frame, so ShopView is activated again
                // a frame after the panel came on. CurrentViewObject then becomes the panel rather
                // than ShopView, so the next exit animation plays on the panel.
                yield return new WaitForSeconds(0.001f);
                SubView.ShopView.gameObject.SetActive(true);
                CurrentViewObject = SubView.ShopView.AvatarModel.gameObject;
                break;
            case ShopStatus.Growing:
                BGObject.transform.localPosition = new Vector3(0, 730, 90);
                SubView.ShopView.GrowingModel.SetActive(true);
                yield return new WaitForSeconds(0.001f);
                SubView.ShopView.gameObject.SetActive(true);
                CurrentViewObject = SubView.ShopView.GrowingModel.gameObject;
                break;
            case ShopStatus.Pet:
                BGObject.transform.localPosition = new Vector3(0, 1045, 90);
                // The component is fetched and given its ready flag before PetModel is activated.
                // fromPage is assigned after activation, before the egg or pet data load.
                PetmodelView PetModelScript = SubView.ShopView.PetModel.GetComponent<PetmodelView>();
                PetModelScript.SetIsToReady(theArgs.IsToReady);
                SubView.ShopView.PetModel.SetActive(true);
                PetModelScript.fromPage = theArgs.fromPage;

                // Egg status loads egg data and Pet status loads pet data. Any other PetViewStatus
                // calls neither setter.
                if (theArgs.PetViewStatus == ShopPetStatus.Egg)
                {
                    PetModelScript.SetEggViewData();
                }
                else if(theArgs.PetViewStatus == ShopPetStatus.Pet)
                {
                    PetModelScript.SetPetViewData();
                }

                yield return new WaitForSeconds(0.001f);
                SubView.ShopView.gameObject.SetActive(true);
                CurrentViewObject = SubView.ShopView.PetModel.gameObject;
                break;
            case ShopStatus.SelectShop:
                BGObject.transform.localPosition = new Vector3(0, 730, 90);
                SubView.ShopView.SelectModel.SetActive(true);
                yield return new WaitForSeconds(0.001f);
                SubView.ShopView.gameObject.SetActive(true);
                CurrentViewObject = SubView.ShopView.SelectModel.gameObject;
                break;
        }
    }

    /// <summary>
    /// Same pattern as Mission, for the diamond shop. The background height was already set by
    /// ChangeUIEvent before this coroutine started.
    /// </summary>
    private IEnumerator UIChangeToDiamondShop()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.DiamondShopView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.DiamondShopView.gameObject;
    }

    /// <summary>
    /// Follows the common pattern, but BuyEnegyView is not in ResetSubUI, so once shown it stays
    /// active through later resets. No branch of ChangeUIEvent shown here starts this coroutine.
    /// </summary>
    private IEnumerator UIChangeToEnergyShop()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.BuyEnegyView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.BuyEnegyView.gameObject;
    }

    /// <summary>
    /// Common pattern for the coin shop screen.
    /// </summary>
    private IEnumerator UIChangeToCoinShop()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.BuyCoinView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.BuyCoinView.gameObject;
    }

    /// <summary>
    /// Common pattern for buyCreamView, which ResetSubUI does hide.
    /// </summary>
    private IEnumerator UIChangeToCreamShop()
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.buyCreamView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.buyCreamView.gameObject;
    }




    /// <summary>
    /// Has no exit animation: it resets and shows at once, then fills the view from e.FriendData
    /// after activation. The 0.01 s wait at the end holds nothing back.
    /// </summary>
    private IEnumerator UIChangeToPersonalInfo(UIChangeStateArgs e)
    {
        ResetSubUI();
        SubView.PersonalInfoView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        SubView.PersonalInfoView.SetData(e.FriendData);
        CurrentViewObject = SubView.PersonalInfoView.gameObject;
        yield return new WaitForSeconds(0.01f);
    }

    /// <summary>
    /// e is passed in but not read. The message screen shows with no data set here.
    /// </summary>
    private IEnumerator UIChangeToMessageBox(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.MessageView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.MessageView.gameObject;
    }

    /// <summary>
    /// Follows the common pattern with e unused. GetEnergyFromFrdView is not in ResetSubUI, so
    /// later resets leave it as it is.
    /// </summary>
    private IEnumerator UIChangeToGetEnergyFromFrd(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.GetEnergyFromFrdView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        CurrentViewObject = SubView.GetEnergyFromFrdView.gameObject;
    }

    /// <summary>
    /// HelpView gets its type and pet status through SetData first, then the ready flag, all after
    /// activation.
    /// </summary>
    private IEnumerator UIChangeToHelp(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.HelpView.gameObject.SetActive(true);
        SubView.MainView.gameObject.SetActive(true);
        SubView.HelpView.SetData(e.HelpViewType,e.PetViewStatus);
		SubView.HelpView.SetIsToReady(e.IsToReady);
        CurrentViewObject = SubView.HelpView.gameObject;
    }

    /// <summary>
    /// SubView is activated after the wait and before ResetSubUI, so this screen appears even if
    /// SubView was inactive. The SubViewOut coroutine that ChangeUIEvent starts also activates it
    /// after 0.02 s.
    /// </summary>
    private IEnumerator UIChangeToPropaganda(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        SubView.gameObject.SetActive(true);
        ResetSubUI();
        SubView.MainView.gameObject.SetActive(true);
        SubView.PropagandaView.gameObject.SetActive(true);
        SubView.PropagandaView.SetData(e.PropagandaViewType);
        // CurrentViewObject is set to PropagandaView, the one shown, so the next exit animation
        // plays on it.
        CurrentViewObject = SubView.PropagandaView.gameObject;
    }

    private IEnumerator UIChangeToDaylyFever(UIChangeStateArgs e)
    {
        // SubView is switched on before the exit animation starts, so the view being animated sits
        // under an active parent.
        if (!SubView.gameObject.activeSelf)
        {
            SubView.gameObject.SetActive(true);
        }
        // Here sub-screens are reset after the exit animation, so the old view stays visible while
        // its animation plays.
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();                                                                                                                                                                                               
        SubView.MainView.gameObject.SetActive(true);
        SubView.DaylyFeverView.gameObject.SetActive(true);
        // The view is filled with PlayerSetting.LoginTimes after it is activated.
        SubView.DaylyFeverView.SetData(PlayerSetting.LoginTimes);
        CurrentViewObject = SubView.DaylyFeverView.gameObject;
    }


    /// <summary>
    /// SubStatus is copied from e.SubUIState before SetActive(true), so the value is in place when
    /// the view becomes active. NearByView is not in ResetSubUI.
    /// </summary>
    private IEnumerator UIChangeToNearBy(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.MainView.gameObject.SetActive(true);
        SubView.NearByView.SubStatus = e.SubUIState;
        SubView.NearByView.gameObject.SetActive(true);
        CurrentViewObject = SubView.NearByView.gameObject;
    }

    /// <summary>
    /// ChangeUIEvent reaches this through the Friends sub-state. SubStatus is assigned before
    /// activation, as in NearBy.
    /// </summary>
    private IEnumerator UIChangeToInvitation(UIChangeStateArgs e)
    {
        float aniTime = PlayCurrentViewOut();
        yield return new WaitForSeconds(aniTime);
        ResetSubUI();
        SubView.MainView.gameObject.SetActive(true);
        SubView.InvitationView.SubStatus = e.SubUIState;
        SubView.InvitationView.gameObject.SetActive(true);
        CurrentViewObject = SubView.InvitationView.gameObject;
    }

    /// <summary>
    /// e must be a UIChangeStateArgs: the as-cast otherwise yields null and the switch throws.
    /// UIState picks one of four top-level states. Each state destroys the root views of the others
    /// and creates its own from a prefab when missing. A UIState outside the four only clears
    /// isReady.
    /// </summary>
    private void ChangeUIEvent(NotifyArgs e)
    {
        UIChangeStateArgs changeArg = e as UIChangeStateArgs;
        // Cleared on every change. Only UIChangeToReady sets it back to true.
        SceneManager.isReady = false;
        switch (changeArg.UIState)
        {
            case UIStatus.GameOver:
                BGObject.SetActive(false);
                if (SubView != null)
                {
                    SubView.gameObject.SetActive(false);
                    // Destroy takes effect at the end of the frame. Afterwards the field compares
                    // equal to null under Unity's overloaded ==, which is what lets a later ==
                    // null check rebuild the view from its prefab.
                    Destroy(SubView.gameObject);
                }
                if (GuideOverView != null)
                {
                    GuideOverView.gameObject.SetActive(false);
                    Destroy(GuideOverView.gameObject);
                }
                if (GamingView != null)
                {
                    GamingView.gameObject.SetActive(false);
                    Destroy(GamingView.gameObject);
                }
                // An existing GameOverView, such as one made early by LevelUpEvent or
                // RankChangeEvent, is reused, and its flags are kept.
                if (GameOverView == null)
                {
                    GameOverView = ((GameObject)Instantiate(GameOverViewPrefab)).GetComponent<GameOverView>();
                    // Assigning transform.parent keeps the world position, so localPosition and
                    // localScale are reset afterwards to put the clone at the panel's origin at
                    // panel scale.
                    GameOverView.transform.parent = transform;
                    GameOverView.transform.localPosition = new Vector3(0f, 0f, 0f);
                    GameOverView.transform.localScale = new Vector3(1f, 1f, 1f);
                    GameOverView.gameObject.SetActive(true);
                }
                // Exactly one of the three result panels is left active. Any other sub-status
                // leaves the panels as they were.
                switch (changeArg.UIGameOverSubStatu)
                {
                    case UIGameOverSubStatus.Countting:
                        GameOverView.GameOverCounttingView.gameObject.SetActive(true);
                        GameOverView.GameOverRankChangeView.gameObject.SetActive(false);
                        GameOverView.GameOverLevelUpView.gameObject.SetActive(false);
                        break;
                    case UIGameOverSubStatus.LevelUp:
                        GameOverView.GameOverCounttingView.gameObject.SetActive(false);
                        GameOverView.GameOverRankChangeView.gameObject.SetActive(false);
                        GameOverView.GameOverLevelUpView.gameObject.SetActive(true);
                        break;
                    case UIGameOverSubStatus.RankChange:
                        GameOverView.GameOverCounttingView.gameObject.SetActive(false);
                        GameOverView.GameOverRankChangeView.gameObject.SetActive(true);
                        GameOverView.GameOverLevelUpView.gameObject.SetActive(false);
                        break;
                }
                break;
            // Hides the background and destroys the result, sub and guide-over views. GuideManager
            // is not touched in this state.
            case UIStatus.Gaming:

                BGObject.SetActive(false);
                if (GameOverView != null)
                {
                    GameOverView.gameObject.SetActive(false);
                    Destroy(GameOverView.gameObject);
                }
                if (SubView != null)
                {
                    SubView.gameObject.SetActive(false);
                    Destroy(SubView.gameObject);
                }
                 if (GuideOverView != null)
                {
                    GuideOverView.gameObject.SetActive(false);
                    Destroy(GuideOverView.gameObject);
                }
               
                // A GamingView that already exists is kept as it is rather than rebuilt.
                if (GamingView == null)
                {
                    GamingView = ((GameObject)Instantiate(GamingViewPrefab)).GetComponent<GamingView>();
                    GamingView.transform.parent = this.transform;
                    GamingView.transform.localPosition = new Vector3(0f, 0f, 0f);
                    GamingView.transform.localScale = new Vector3(1f, 1f, 1f);
                    GamingView.gameObject.SetActive(true);
                }
                break;
            // Also destroys GuideManager, so a later UIOpenGuiders builds a fresh guide from
            // GuidesPrefab.
            case UIStatus.GuideOver:
                BGObject.SetActive(false);
                if (GamingView != null)
                {
                    GamingView.gameObject.SetActive(false);
                    Destroy(GamingView.gameObject);
                }
                if (GameOverView != null)
                {
                    GameOverView.gameObject.SetActive(false);
                    Destroy(GameOverView.gameObject);
                }
                if (GuideManager != null)
                {
                    GuideManager.gameObject.SetActive(false);
                    Destroy(GuideManager.gameObject);
                }
                if (SubView != null)
                {
                    SubView.gameObject.SetActive(false);
                    Destroy(SubView.gameObject);
                }
               
                if (GuideOverView == null)
                {
                   // Created once per GuideOver entry. It is destroyed again when the state moves
                   // to GameOver, Gaming or MainView.
                   GuideOverView = ((GameObject)Instantiate(GuideOverViewPrefab)).GetComponent<GuideOverView>();
                    GuideOverView.transform.parent = transform;
                    GuideOverView.transform.localPosition = new Vector3(0f, 0f, 0f);
                    GuideOverView.transform.localScale = new Vector3(1f, 1f, 1f);
                    GuideOverView.gameObject.SetActive(true);
                }
                break;
            // Shows the background, destroys the gaming, result and guide-over views, and then
            // opens a sub-screen inside SubView.
            case UIStatus.MainView:
                if (SceneManager.MainState != UIStatus.GameOver)
                {

                }


                BGObject.SetActive(true);
                if (GamingView != null)
                {
                    GamingView.gameObject.SetActive(false);
                    Destroy(GamingView.gameObject);
                }
                if (GameOverView != null)
                {
                    GameOverView.gameObject.SetActive(false);
                    Destroy(GameOverView.gameObject);
                }
                if (GuideOverView != null)
                {
                    GuideOverView.gameObject.SetActive(false);
                    Destroy(GuideOverView.gameObject);
                }
                if (SubView == null)
                {
                    // A fresh SubView is parented and placed here but not activated. SubViewOut
                    // activates it 0.02 s later.
                    SubView = ((GameObject)Instantiate(SubViewPrefab)).GetComponent<SubView>();
                    SubView.transform.parent = this.transform;
                    SubView.transform.localPosition = new Vector3(0f, 0f, 0f);
                    SubView.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                // Both index 0 and index 1 are reset to ItemTypes.None on every entry to MainView,
                // whichever sub-screen follows.
                SubView.ReadyView.ChangeSelectedItemState(ItemTypes.None, 0);
                SubView.ReadyView.ChangeSelectedItemState(ItemTypes.None, 1);
                // SubUIState picks the sub-screen and the background height. Most screens use y
                // 730, Ready uses 1045 and PersonalInfo uses 940. Shop sets the height inside
                // UIChangeToShop from ShopStatus. Example: Ready puts BGObject at y 1045 and moves
                // TipsView's background and label to y 493 and 486.
                switch (changeArg.SubUIState)
                {
                    case UIMainSubStatus.Mission:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToMission());
                        break;
                    // Switches at once, with no exit animation and no coroutine. It hides only the
                    // listed views rather than calling ResetSubUI, and leaves CurrentViewObject
                    // unchanged.
                    case UIMainSubStatus.None:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        SubView.MissionView.gameObject.SetActive(false);
                        SubView.MainView.gameObject.SetActive(true);
                        SubView.Grid.SetActive(false);
                        SubView.SettingView.gameObject.SetActive(false);
                        SubView.ShopView.gameObject.SetActive(false);
                        SubView.DiamondShopView.gameObject.SetActive(false);
                        break;
                    case UIMainSubStatus.Ready:
                        BGObject.transform.localPosition = new Vector3(0, 1045, 90);
                        // These TipsView positions are set only for Ready. No other branch moves
                        // them back.
                        TipsView.BackGround.transform.localPosition = new Vector3(0f, 493f, 0f);
                        TipsView.TipTextLable.transform.localPosition = new Vector3(0f, 486f, -2f);
                        StartCoroutine(UIChangeToReady());
                        break;
                    case UIMainSubStatus.Setting:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToSetting());
                        break;
                    case UIMainSubStatus.Shop:
                        StartCoroutine(UIChangeToShop(changeArg));
                        break;
                    case UIMainSubStatus.DiamondShop:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToDiamondShop());
                        break;
                    case UIMainSubStatus.CoinShop:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToCoinShop());
                        break;
                    case UIMainSubStatus.CreamShop:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToCreamShop());
                        break;
                    case UIMainSubStatus.PersonalInfo:
                        BGObject.transform.localPosition = new Vector3(0, 940, 90);
                        StartCoroutine(UIChangeToPersonalInfo(changeArg));
                        break;
                    case UIMainSubStatus.Message:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToMessageBox(changeArg));
                        break;
                    case UIMainSubStatus.GetEnergyFromFrd:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToGetEnergyFromFrd(changeArg));
                        break;
                    case UIMainSubStatus.Help:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToHelp(changeArg));
                        break;
                    case UIMainSubStatus.Propaganda:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToPropaganda(changeArg));
                        break;
                    case UIMainSubStatus.DaylyFever:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToDaylyFever(changeArg));
                        break;
                    case UIMainSubStatus.NearBy:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToNearBy(changeArg));
                        break;
                    case UIMainSubStatus.Friends:
                        BGObject.transform.localPosition = new Vector3(0, 730, 90);
                        StartCoroutine(UIChangeToInvitation(changeArg));
                        break;
                }
                // SubViewOut runs alongside the sub-screen coroutine. SetData(null) runs right
                // away, before the code after either coroutine's first wait.
                StartCoroutine(SubViewOut());
                SubView.MainView.SetData(null);
                break;
        }
    }

    /// <summary>
    /// Activates SubView after a 0.02 s scaled-time delay.
    /// </summary>
    IEnumerator SubViewOut()
    {
        yield return new WaitForSeconds(0.02f);
        SubView.gameObject.SetActive(true);
    }

    /// <summary>
    /// Turns a NoticeType into a UINotice call. Types not listed fall to default and show nothing.
    /// </summary>
    private void NoticeEvent(NotifyArgs e)
    {
        UINoticeArgs noticeArg = e as UINoticeArgs;
        switch (noticeArg.theType)
        {
            case NoticeType.NOT_ENOUGH_MONEY:
                // NOT_ENOUGH_MONEY takes its text from CommonTools.LanguageEnumToContentString.
                // SUCESS passes a fixed literal instead.
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent), string.Empty);
                break;
            case NoticeType.GAME_PAUSE:
                SceneManager.UINotice(UINoticeStatus.GamePause, string.Empty, string.Empty);
                break;
            case NoticeType.SUCESS:
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice, "成功!!!", string.Empty);
                break;
            default: 
                break;
        }
    }
    /// <summary>
    /// Hides the fourteen popup panels listed here. The NoticeView root and toastView are left as
    /// they are.
    /// </summary>
    private void ResetNotice()
    {
        NoticeView.GetGeographPos.gameObject.SetActive(false);
        NoticeView.GamePause.gameObject.SetActive(false);
        NoticeView.LoadingView.gameObject.SetActive(false);
        NoticeView.LoadingWithPetView.gameObject.SetActive(false);
        NoticeView.OneButtonNoticeView.gameObject.SetActive(false);
        NoticeView.QuitConfirmView.gameObject.SetActive(false);
        NoticeView.TwoButtonConfirmView.gameObject.SetActive(false);
        NoticeView.WarmingView.gameObject.SetActive(false);
        NoticeView.ShareTipsView.gameObject.SetActive(false);
        NoticeView.ShareView.gameObject.SetActive(false);
        NoticeView.RescueNoticView.gameObject.SetActive(false);
        NoticeView.diamondShopView.gameObject.SetActive(false);
        NoticeView.ChallengeTaskView.gameObject.SetActive(false);
        NoticeView.rmbPayView.gameObject.SetActive(false);
    }
    /// <summary>
    /// The switch reads noticeArgs, so e must be a MessageAgrs. Arg is null whenever e is not a
    /// UINoticePopOutArgs, and the cases that read Arg then throw. Most opening cases return early
    /// while LoadingWithPetView and NoticeView are both active, so those popups are dropped during
    /// a pet loading screen. Close cases, Loading, LoadingWithPet, ShareTips and ShowToast skip
    /// that check.
    /// </summary>
    private void NoticePopEvent(NotifyArgs e)
    {
        MessageAgrs noticeArgs = e as MessageAgrs;
        UINoticePopOutArgs Arg = e as UINoticePopOutArgs;
        switch (noticeArgs.NoticeState)
        {
            // Does not call ResetNotice. Only QuitConfirmView is hidden, so other open popups
            // remain alongside the pause panel.
            case UINoticeStatus.GamePause:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                NoticeView.QuitConfirmView.gameObject.SetActive(false);
                NoticeView.gameObject.SetActive(true);
                NoticeView.GamePause.gameObject.SetActive(true);
                break;
            case UINoticeStatus.OneButtonNotice:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.OneButtonNoticeView.gameObject.SetActive(true);
                NoticeView.OneButtonNoticeView.NoticeLable.text = Arg.NoticeText;
                break;
            // Hides only LoadingView. The NoticeView root stays active.
            case UINoticeStatus.CloseLoading:
                NoticeView.LoadingView.gameObject.SetActive(false);
                break;
            // Hides every panel in ResetNotice and then the root. toastView keeps its own state
            // but sits under an inactive root.
            case UINoticeStatus.Close:
                ResetNotice();
                NoticeView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.Loading:
                // An open ChallengeTaskView survives a Loading request. Otherwise every popup is
                // reset before the loading panel shows.
                if (!NoticeView.ChallengeTaskView.gameObject.activeSelf)
                {
                    ResetNotice();
                }
                NoticeView.gameObject.SetActive(true);
                NoticeView.LoadingView.gameObject.SetActive(true);
                NoticeView.LoadingView.WarmingText.text = Arg.NoticeText;
                break;
            case UINoticeStatus.CloseQuiteConfirm:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                NoticeView.QuitConfirmView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.QuitConfirm:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                // While LoadingView is up, the quit request is refused and a tip is shown instead.
                if (NoticeView.LoadingView.gameObject.activeSelf)
                {
                    SceneManager.UITip("正在进行网络通讯,请耐心等待~亲~");
                    return;
                }
                // An open rescue or in-game diamond shop stays beneath the quit confirmation, with
                // only GamePause hidden. Otherwise all popups are reset first. Both branches set
                // timeScale to 0.
                if (NoticeView.RescueNoticView.gameObject.activeSelf || NoticeView.diamondShopView.gameObject.activeSelf)
                {
                    if (NoticeView.GamePause.gameObject.activeSelf)
                    {
                        NoticeView.GamePause.gameObject.SetActive(false);
                    }
                    NoticeView.gameObject.SetActive(true);
                    NoticeView.QuitConfirmView.gameObject.SetActive(true);
                    NoticeView.LoadingView.WarmingText.text = Arg.NoticeText;
                    // With timeScale at 0, the WaitForSeconds waits in this class stop advancing,
                    // because they count scaled time. They resume only once timeScale is raised
                    // again.
                    Time.timeScale = 0;
                }
                else
                {
                    ResetNotice();
                    NoticeView.gameObject.SetActive(true);
                    NoticeView.QuitConfirmView.gameObject.SetActive(true);
                    NoticeView.LoadingView.WarmingText.text = Arg.NoticeText;
                    Time.timeScale = 0;
                }

                break;
            case UINoticeStatus.TwoButtonConfirm:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.TwoButtonConfirmView.gameObject.SetActive(true);
                // The args object is assigned before SetData, so SetData can read it.
                NoticeView.TwoButtonConfirmView._UINoticePopOutArgs = Arg;
                NoticeView.TwoButtonConfirmView.SetData();
                
                break;
            case UINoticeStatus.Warming:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                 // WarmingTime is set to 2 and the title and contents are filled before the panel
                 // is activated.
                 NoticeView.WarmingView.WarmingTime = 2;
                NoticeView.WarmingView.Contents.text = Arg.NoticeText;
                NoticeView.WarmingView.Title.text = Arg.NoticeTitleText;
                NoticeView.WarmingView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.WarmingClose:
                NoticeView.WarmingView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.LoadingWithPet:
                // Resets the other popups and shows the pet loading screen. While it stays up, the
                // guarded popup cases are dropped.
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.LoadingWithPetView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.CloseLoadingWithPet:
                NoticeView.LoadingWithPetView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.CloseTwoButton:
                NoticeView.TwoButtonConfirmView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.CloseOneButton:
                NoticeView.OneButtonNoticeView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.ShareTips:
                // Neither resets other popups nor activates the NoticeView root.
                NoticeView.ShareTipsView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.GetGeographyPos:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.GetGeographPos.gameObject.SetActive(true);
                break;
            case UINoticeStatus.Share:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.ShareView.SetData(Arg.NoticeText);
                NoticeView.gameObject.SetActive(true);
                NoticeView.ShareView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.CloseShare:
                NoticeView.ShareView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.ChallengeTask:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.ChallengeTaskView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.CloseChallengeTask:
                NoticeView.ChallengeTaskView.gameObject.SetActive(false);
                break;
            // Stores the OK and cancel handlers from Arg and sets timeScale to 0. CloseRescue
            // restores timeScale to 1.
            case UINoticeStatus.Rescue:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.RescueNoticView.gameObject.SetActive(true);
                NoticeView.RescueNoticView.SetText(Arg.NoticeText);
                NoticeView.RescueNoticView.ok = Arg.MyOKButton;
                NoticeView.RescueNoticView.cancel = Arg.MyCancelButton;
                Time.timeScale = 0;
                break;
            case UINoticeStatus.CloseRescue:
                NoticeView.RescueNoticView.gameObject.SetActive(false);
                Time.timeScale = 1;
                break;
            case UINoticeStatus.GameDiamondShop:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.diamondShopView.gameObject.SetActive(true);
                // Only the cancel handler is passed on. There is no OK handler for this panel.
                NoticeView.diamondShopView.cancel = Arg.MyCancelButton;
                break;
            case UINoticeStatus.CloseGameDiamondShop:
                NoticeView.diamondShopView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.ShowToast:
                // e must be a ToastArgs here. An already visible toast is deactivated and then
                // reactivated after its content is set, so it goes through a disable/enable cycle.
                ToastArgs toast = e as ToastArgs;
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                if (NoticeView.toastView.gameObject.activeSelf)
                {
                    NoticeView.toastView.gameObject.SetActive(false);
                }
                NoticeView.toastView.SetContent(toast.SpringName, toast.ContentText);
                NoticeView.toastView.gameObject.SetActive(true);
                break;
            case UINoticeStatus.ShowRMBPayNotice:
                if (NoticeView.LoadingWithPetView.gameObject.activeSelf && NoticeView.gameObject.activeSelf)
                {
                    return;
                }
                ResetNotice();
                NoticeView.gameObject.SetActive(true);
                NoticeView.rmbPayView.gameObject.SetActive(true);
                // e is cast to RMBPayPopOutArgs after the panel is activated. The args are stored
                // before SetData reads them.
                RMBPayPopOutArgs arg = e as RMBPayPopOutArgs;
                NoticeView.rmbPayView._RMBNoticePopOutArgs = arg;
                NoticeView.rmbPayView.SetData();
               
                break;
        }
    }
    /// <summary>
    /// e must be a UITipsPopArgs. Its text is passed to TipsView.AddTexts.
    /// </summary>
    private void TipsEvent(NotifyArgs e)
    {
        UITipsPopArgs Arg = e as UITipsPopArgs;
        TipsView.AddTexts(Arg.Text);
    }

    private void LoadIHaveSendPlayerListEvent(NotifyArgs e)
    {
       
    }

    /// <summary>
    /// Each non-null rank item gets its own list index. Example: items [a, null, c] produce
    /// a.SetData(0) and c.SetData(2), so nulls are skipped without shifting indices.
    /// </summary>
    private void LoadRecieveLifeListEvent(NotifyArgs e)
    {

        for (int i = 0; i < SubView.RankView.RankItems.Count; i++)
        {
            if (SubView.RankView.RankItems[i] != null)
            {
                SubView.RankView.RankItems[i].SetData(i);
            }
        }
    }

    /// <summary>
    /// Text "0" points CurrentViewObject at RankView and "1" at ReadyView. Any other text leaves
    /// CurrentViewObject unchanged.
    /// </summary>
    private void RankReadyViewChangeEvent(NotifyArgs e)
    {
        UITipsPopArgs Arg = e as UITipsPopArgs;
        if (Arg.Text == "0")
        {
            CurrentViewObject = SubView.RankView.gameObject;
        }
        else if (Arg.Text == "1")
        {
            CurrentViewObject = SubView.ReadyView.gameObject;
        }
    }
    /// <summary>
    /// Builds the guide from GuidesPrefab when missing or destroyed, otherwise reactivates it. The
    /// zero localPosition is overwritten by (0, 230, 0), and the scale is set to 10 on each axis.
    /// </summary>
    private void OpenHuiderEvent(NotifyArgs e)
    {
        if (GuideManager == null)
        {
            GuideManager = ((GameObject)Instantiate(GuidesPrefab)).GetComponent<GuidesManager>();
            GuideManager.transform.parent = transform;
            GuideManager.transform.localPosition = Vector3.zero;
            GuideManager.transform.localScale = Vector3.one * 10;
            GuideManager.transform.localPosition = new Vector3(0,230,0);
            GuideManager.gameObject.SetActive(true);
        }
        else
        {
            GuideManager.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the guide, so the next open builds a new one from the prefab.
    /// </summary>
    private void CloseHuiderEvent(NotifyArgs e)
    {
        if (GuideManager != null)
        {
            GuideManager.gameObject.SetActive(false);
            Destroy(GuideManager.gameObject);
        }
    }

    /// <summary>
    /// Requests the GuideOver state, passing Ready and Countting as its sub-states, and then closes
    /// the pet loading screen.
    /// </summary>
    private void GuideOverEvent(NotifyArgs e)
    {
        SceneManager.UIChangeTo(UIStatus.GuideOver, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet, string.Empty, string.Empty);
    }

    /// <summary>
    /// Shows the pet loading screen before switching the game state. Guarded popups stay blocked
    /// until a CloseLoadingWithPet notice, which GuideOverEvent, GameStartEvent and
    /// VoidLoadGameOver send.
    /// </summary>
    private void GameOverEvent(NotifyArgs e)
    {
        
        SceneManager.UINotice(UINoticeStatus.LoadingWithPet, string.Empty, string.Empty);
        GameManager.Instance.GotoState(GameManager.GameState.OutsideScene);
    }


    /// <summary>
    /// Starts the 2 s delayed switch to the result screen.
    /// </summary>
    private void GameOverNetRecall(NotifyArgs e)
    {
        StartCoroutine(VoidLoadGameOver());
    }

    /// <summary>
    /// After 2 s of scaled time, closes the pet loading screen and requests GameOver with the
    /// Countting sub-state.
    /// </summary>
    IEnumerator VoidLoadGameOver()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet,string.Empty,string.Empty);
        SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
       
    }

    private void GameStartEvent(NotifyArgs e)
    {
        SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet, string.Empty, string.Empty);
    }

    private void SettleDataEvent(NotifyArgs e)
    {
        StartCoroutine(CounttingView(e));
    }

    /// <summary>
    /// After 1.5 s of scaled time, requests GameOver with Countting and then fills the counting
    /// panel from e. The SetData line needs GameOverView to exist when it runs.
    /// </summary>
    IEnumerator CounttingView(NotifyArgs e)
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        GameOverView.GameOverCounttingView.SetData(e);
    }

    /// <summary>
    /// e must be an AchiArgs. The achievement ID is sent as a string.
    /// </summary>
    private void AchiCompliteEvent(NotifyArgs e)
    {
        AchiArgs Arg = e as AchiArgs;
        ObjectManager.MyTaskModel.RqtCompleteAchi(Arg.Achi.AchiID.ToString());
    }

    /// <summary>
    /// Bound to the package model's "Level" key. Each call adds 100 coins and 2 diamonds, creates
    /// GameOverView if missing and sets hasLevelUp. The GameOver branch of ChangeUIEvent reuses
    /// that view. The Gaming, GuideOver and MainView branches destroy it, and the flag goes with
    /// it.
    /// </summary>
    private void LevelUpEvent(NotifyArgs e)
    {
        ObjectManager.MyPkgModel.AddCoin(100);
        ObjectManager.MyPkgModel.AddDiamond(2);
        if (GameOverView == null)
        {
            GameOverView = ((GameObject)Instantiate(GameOverViewPrefab)).GetComponent<GameOverView>();
            GameOverView.transform.parent = transform;
            GameOverView.transform.localPosition = new Vector3(0f, 0f, 0f);
            GameOverView.transform.localScale = new Vector3(1f, 1f, 1f);
            GameOverView.gameObject.SetActive(true);
        }
        GameOverView.hasLevelUp= true;
    }

    /// <summary>
    /// Creates GameOverView when missing, fills the rank panel from e, and only then sets
    /// hasRankChange.
    /// </summary>
    private void RankChangeEvent(NotifyArgs e)
    {
        if (GameOverView == null)
        {
            GameOverView = ((GameObject)Instantiate(GameOverViewPrefab)).GetComponent<GameOverView>();
            GameOverView.transform.parent = transform;
            GameOverView.transform.localPosition = new Vector3(0f, 0f, 0f);
            GameOverView.transform.localScale = new Vector3(1f, 1f, 1f);
            GameOverView.gameObject.SetActive(true);
        }
        GameOverView.GameOverRankChangeView.SetData(e);
        GameOverView.hasRankChange = true;
    }

    /// <summary>
    /// Event names are the ToString of NotifyEventTypes members, so handlers match on the enum
    /// member's name. The level handler uses BindModel on the "Level" key instead of a named event.
    /// </summary>
    protected void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.UIChangeState.ToString(), ChangeUIEvent);
        AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverEvent);
        AddEventHandler(NotifyEventTypes.GuideOver.ToString(), GameOverEvent);
        AddEventHandler(NotifyEventTypes.UINoticeEvent.ToString(), NoticeEvent);
        AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), NoticePopEvent);
        AddEventHandler(NotifyEventTypes.UITipsPopEvent.ToString(), TipsEvent);
        AddEventHandler(NotifyEventTypes.ActionLoadIHaveSendPlayerList.ToString(), LoadIHaveSendPlayerListEvent);
        AddEventHandler(NotifyEventTypes.RankViewLifeRefresh.ToString(), LoadRecieveLifeListEvent);
        AddEventHandler(NotifyEventTypes.UIOpenGuiders.ToString(), OpenHuiderEvent);
        AddEventHandler(NotifyEventTypes.UICloseGuiders.ToString(), CloseHuiderEvent);
        AddEventHandler(NotifyEventTypes.GuideOver.ToString(), GuideOverEvent);
        AddEventHandler(NotifyEventTypes.GameStart.ToString(), GameStartEvent);
        AddEventHandler(NotifyEventTypes.ActionGameOver.ToString(), GameOverNetRecall);
        AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), SettleDataEvent);
        AddEventHandler(NotifyEventTypes.EventAchiOk.ToString(), AchiCompliteEvent);
        AddEventHandler(NotifyEventTypes.EventRankChange.ToString(), RankChangeEvent);
        BindModel(ObjectManager.MyPkgModel, "Level", LevelUpEvent);
    }
}
