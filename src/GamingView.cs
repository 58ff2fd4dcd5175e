/*
 * Drives the in-game HUD. It covers the score and coin labels, the bonus letters, the mission
 * panel, a fever countdown bar and warning flags, plus a second view that lays out the items the
 * player holds. Updates arrive through model property bindings and named notification events,
 * which are registered only once per instance. OnEnable then re-syncs the panels whenever network
 * data is loaded. The mission panel runs on a timer: ShowMission arms a 5-second countdown that
 * Update runs down before starting HideMission, and a completed task only reshows the panel once
 * the fever bar is hidden.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GamingView : View
{

    #region 处理3D场景转UI界面问题的控制代码
    public GameObject Break;
    public Camera UICamera;

    #endregion

    #region 控制界面补丁
    public GameObject WarmingTag;
    public GameObject BonusImageGroup;
    public GameObject MissionGroup;
    public GameObject BonusBarGroup;
    public GameObject MissionTipsGroup;
    public GameObject WarmingGroup;
    /// <summary>
    /// Warning flags cloned by ShowWarmingEvent, each keyed by the event's PosX so later events can
    /// find it again.
    /// </summary>
    private List<WarmingFlag> WarmingFlags = new List<WarmingFlag>();

    #region 成功与否的进度计时器
    /// <summary>
    /// True while no mission countdown is running; ShowMission clears it and Update sets it back
    /// when the countdown expires.
    /// </summary>
    private bool hasReturnToBonus = true;
    /// <summary>
    /// Fever length in seconds, used as the divisor for the bar's shrink rate; it starts at 1 so
    /// Update never divides by zero before the first fever event.
    /// </summary>
    private int totleTime = 1;
    #endregion
    #endregion


    #region 时间控制面板
    public Transform TimeCountter;

    #endregion


    #region 页面ui控制代码
    public UILabel MissionDetailLable;

    public UILabel MissionName;
    public UILabel MissionRewardNum;
    public UILabel ScoreLable;
    public UILabel CoinLable;
    public UISprite[] BONUS;

    public GameObject MissionTipGroup;
    public GameObject StopButton;
    public UILabel TimeLable;
    /// <summary>
    /// Set by TaskCompleteHandler and consumed by Update, which waits until the fever bar is hidden
    /// before showing the panel.
    /// </summary>
    private bool m_showMissionComplete = false;
    #endregion

    private bool hasRigist = false;
    /// <summary>
    /// Seconds left before the mission panel is hidden; only counts down while hasReturnToBonus is
    /// false.
    /// </summary>
    private float m_showMissionTime = 0;

    /// <summary>
    /// Seconds of fever left; while positive, Update shrinks the bar and shows the whole seconds in
    /// TimeLable.
    /// </summary>
    private float BarCountting = 0;


    #region 处理自动跳转的问题
    void Awake()
    {
        // The flag keeps model bindings and event handlers from being registered twice on this
        // instance.
        if (hasRigist == false)
        {
            RegisterEventHandler();

            hasRigist = true;
        }
    }
    void Start()
    {
        TimeCountter.gameObject.SetActive(false);
        BonusBarGroup.SetActive(false);
        // The template only serves as the source for clones, so it is parked far off-screen
        // instead of being disabled.
        WarmingTag.gameObject.transform.localPosition = new Vector3(1000, 1000, 1000);
    }
    #endregion

    void OnEnable()
    {
        // Nothing here runs before network data has loaded; afterwards, every enable resets the
        // game-over flags and removes the previous run's warning flags.
        if (Service.HasLoadNetData)
        {
            SetData();
            GameOverView.hasLevelUp = false;
            GameOverView.hasRankChange = false;
            ClearAllFlag();
        }
    }
    /// <summary>
    /// Shows the mission tip banner with the current task's description and coin reward, and hides
    /// the mission panel, the bonus bar and the countdown.
    /// </summary>
    void ShowMissionTips()
    {
        BonusImageGroup.SetActive(true);
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);

        MissionName.text = "任务：" + ObjectManager.MyTaskModel.TaskChoice.Description;
        MissionRewardNum.text = ObjectManager.MyTaskModel.TaskChoice.RewardCoins.ToString();
        MissionTipsGroup.animation.Play("MissionTipShow");
    }

    void Update()
    {
        #region 任务倒计时处理
        if (hasReturnToBonus == false)
        {
            if (m_showMissionTime > 0)
            {
                m_showMissionTime -= Time.deltaTime;
            }
            else
            {
                // In guide mode the countdown simply expires and the mission panel stays as it is.
                if (!PlayerSetting.IsGuide)
                {
                    StartCoroutine(HideMission());
                }
                hasReturnToBonus = true;
            }
        }

        #endregion

        // After a task completes mid-fever, the panel only appears once BeginCountFever has hidden
        // TimeCountter.
        if (m_showMissionComplete && !TimeCountter.gameObject.activeSelf)
        {
            ShowMission();
            m_showMissionComplete = false;
        }

        // Worked example: with totleTime 10 the bar starts at 442 and loses 44.2 units per second,
        // stopping once the x scale is no longer above 0.5. At 9.7 seconds left the label shows 9.
        if (BarCountting > 0)
        {

            if (TimeCountter.gameObject.transform.localScale.x > 0.5f)
                TimeCountter.gameObject.transform.localScale -= new Vector3(Time.deltaTime * (442f / totleTime), 0, 0);
            TimeLable.text = ((int)BarCountting).ToString();
            BarCountting -= Time.deltaTime;


        }

    }
    /// <summary>
    /// Swaps the bonus letters out for the mission panel and arms the 5-second countdown that leads
    /// to HideMission.
    /// </summary>
    void ShowMission()
    {
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterHide");
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionShow");
        m_showMissionTime = 5;
        hasReturnToBonus = false;
    }
    /// <summary>
    /// Waits for the full length of the MissionHide clip before bringing the letters back, so the
    /// two animations do not overlap.
    /// </summary>
    IEnumerator HideMission()
    {
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionHide");
        yield return new WaitForSeconds(MissionGroup.animation.GetClip("MissionHide").length);
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterShow");
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the whole HUD from the models: labels, panel visibility for guide or normal play,
    /// bonus letters, and the mission text.
    /// </summary>
    public void SetData()
    {
        if (ObjectManager.MyMeldaraModel != null)
        {
            // The N0 format adds group separators, so 12345 is displayed as 12,345 in the current
            // culture.
            ScoreLable.text = ObjectManager.MyMeldaraModel.Score.ToString("N0");
            CoinLable.text = ObjectManager.MyMeldaraModel.Coin.ToString("N0");
        }
        #region 新手宫处理
        if (PlayerSetting.IsGuide)
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
        }
        else
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(true);
            MissionGroup.SetActive(true);
            BonusBarGroup.SetActive(false);
            StopButton.SetActive(true);
        }
        #endregion

        // All bonus letters start hidden; BonusWordChangeHandle reveals the collected ones.
        CommonTools.ApplyAllItem(BONUS, item => item.gameObject.SetActive(false));
        #region 任务面板信息同步
        // With a task chosen, the tip banner is shown; without one, the mission panel opens with
        // the "tasks used up" text.
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            MissionTipsGroup.SetActive(true);

            if (ObjectManager.MyTaskModel.TaskChoice.TaskSucess)
            {
                MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)";
            }
            else
            {
                MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description;
            }
            ShowMissionTips();
        }
        else
        {
            MissionTipsGroup.SetActive(false);

            ShowMission();

            MissionDetailLable.text = CommonTools.LanguageEnumToContentString(LanguageType.TaskUseOut);
        }
        #endregion
        #region 新手宫处理
        // The guide layout is applied again here because ShowMission or ShowMissionTips above may
        // have changed the same groups.
        if (PlayerSetting.IsGuide)
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
        }
        #endregion
    }

    void MyStopButton()
    {

        // Executes PauseJumpingCommand directly; nothing in this class calls this method.
        PauseJumpingCommand command = new PauseJumpingCommand();
        command.Execute(); ;
    }

    void ScoreChangeHandle(NotifyArgs e)
    {
        ScoreLable.text = ObjectManager.MyMeldaraModel.Score.ToString("N0");
    }
    void CoinChangeHandle(NotifyArgs e)
    {
        CoinLable.text = ObjectManager.MyMeldaraModel.Coin.ToString("N0");
    }
    void ExperienceChangeHandle(NotifyArgs e)
    {

    }
    void PosLevelChangeHandle(NotifyArgs e)
    {

    }
    /// <summary>
    /// A letter sprite is shown and its scale tween is played when BonusWord contains the sprite's
    /// GameObject name; otherwise it is hidden and its tween is reset.
    /// </summary>
    void BonusWordChangeHandle(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(BONUS, delegate(UISprite item)
        {
            if (ObjectManager.MyMeldaraModel.BonusWord.Contains(item.name))
            {
                item.gameObject.SetActive(true);
                item.GetComponent<TweenScale>().Play(true);
            }
            else
            {
                item.gameObject.SetActive(false);
                item.GetComponent<TweenScale>().Reset();
            }
        });
    }
    /// <summary>
    /// Marks the task done in the label right away; the panel itself is shown later by Update.
    /// </summary>
    void TaskCompleteHandler(NotifyArgs e)
    {
        m_showMissionComplete = true;
        MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)";
    }

    void EnterFeverHandler(NotifyArgs e)
    {
        StartCoroutine(BeginCountFever(e));
    }
    /// <summary>
    /// Expects args of type UIEnergyCountClickArgs. It resets the bar to width 442 and runs the
    /// countdown for Time seconds, then restores the bonus letters and hides the bar.
    /// </summary>
    IEnumerator BeginCountFever(NotifyArgs e)
    {
        UIEnergyCountClickArgs _UIEnergyCountClickArgs = e as UIEnergyCountClickArgs;

        TimeCountter.localScale = new Vector3(442, TimeCountter.transform.localScale.y, TimeCountter.transform.localScale.z);
        TimeCountter.gameObject.SetActive(true);
        totleTime = _UIEnergyCountClickArgs.Time;
        BarCountting = _UIEnergyCountClickArgs.Time;

        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterHide");
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(true);

        yield return new WaitForSeconds(_UIEnergyCountClickArgs.Time);
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterShow");
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }

    /// <summary>
    /// Destroys every cloned flag and empties the list, so no ID lookup can match a stale flag.
    /// </summary>
    public void ClearAllFlag()
    {
        CommonTools.ApplyAllItem(WarmingFlags, delegate(WarmingFlag item)
        {
            GameObject.Destroy(item.TheFlag);
        });
        WarmingFlags.Clear();
    }
    /// <summary>
    /// Clones the warning template with local x equal to PosX * 6.667 (PosX 30 gives 200.01). The
    /// clone is reparented under WarmingGroup, its world y and z are zeroed, and it copies the
    /// template's scale.
    /// </summary>
    void ShowWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _ShowWarmingEvent = e as EventWarningArgs;

        WarmingFlag _WarmingFlag = new WarmingFlag();
        _WarmingFlag.TheFlag = (GameObject)GameObject.Instantiate(WarmingTag);
        _WarmingFlag.TheFlag.transform.parent = this.transform;
        _WarmingFlag.TheFlag.transform.localPosition = new Vector3(_ShowWarmingEvent.PosX * 6.667f, RootPanelManager.Instance.My2DCM.ViewportToWorldPoint(new Vector3(0, 0.9f, 0)).y, 0);
        _WarmingFlag.TheFlag.transform.parent = WarmingGroup.transform;
        _WarmingFlag.TheFlag.transform.position = new Vector3(_WarmingFlag.TheFlag.transform.position.x, 0, 0);
        _WarmingFlag.TheFlag.transform.localScale = new Vector3(WarmingTag.transform.localScale.x, WarmingTag.transform.localScale.y, WarmingTag.transform.localScale.z);
        _WarmingFlag.ID = _ShowWarmingEvent.PosX;
        _WarmingFlag.TheFlag.SetActive(true);
        WarmingFlags.Add(_WarmingFlag);
    }
    void ChangeWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _HideWarmingEvent = e as EventWarningArgs;

        // Matches on PosX; if two flags share an ID, only the first in the list is affected.
        WarmingFlag _WarmingFlag = WarmingFlags.Find(delegate(WarmingFlag item) { return item.ID == _HideWarmingEvent.PosX; });

        if (_WarmingFlag != null)
        {
            // If no flag matches, nothing happens; otherwise the child named "Flag" gets a new
            // sprite and the flag plays the fast flicker.
            _WarmingFlag.TheFlag.transform.FindChild("Flag").GetComponent<UISprite>().spriteName = "icon_zaj";
            _WarmingFlag.TheFlag.animation.Play("FlickerFast");
        }
    }
    void HideWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _HideWarmingEvent = e as EventWarningArgs;

        // Destroys the first flag whose ID matches PosX and drops it from the list; an unknown
        // PosX is ignored.
        WarmingFlag _WarmingFlag = WarmingFlags.Find(delegate(WarmingFlag item) { return item.ID == _HideWarmingEvent.PosX; });

        if (_WarmingFlag != null)
        {
            GameObject.Destroy(_WarmingFlag.TheFlag);
            WarmingFlags.Remove(_WarmingFlag);
        }
    }

    void FirstJumpEvent(NotifyArgs e)
    {
        // The banner is hidden only when a task exists, which matches SetData showing it only in
        // that case.
        if (ObjectManager.MyTaskModel.TaskChoice != null)
            MissionTipsGroup.animation.Play("MissionTipHide");
    }
    void ShowWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(true);
    }
    void HideWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(false);
    }
    /// <summary>
    /// Binds model property names to label handlers and event names to HUD handlers.
    /// PosLevelChangeHandle is bound to both "PosLevelChange" and "PosLevel".
    /// </summary>
    protected void RegisterEventHandler()
    {
        BindModel(ObjectManager.MyMeldaraModel, "Score", ScoreChangeHandle);
        BindModel(ObjectManager.MyMeldaraModel, "Coin", CoinChangeHandle);
        BindModel(ObjectManager.MyMeldaraModel, "Experience", ExperienceChangeHandle);
        BindModel(ObjectManager.MyMeldaraModel, "PosLevelChange", PosLevelChangeHandle);
        BindModel(ObjectManager.MyMeldaraModel, "BonusWord", BonusWordChangeHandle);
        BindModel(ObjectManager.MyMeldaraModel, "PosLevel", PosLevelChangeHandle);
        BindModel(ObjectManager.MyTaskModel, "TaskOK", TaskCompleteHandler);

        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EnterFeverHandler);
        AddEventHandler(NotifyEventTypes.EventShowWarning.ToString(), ShowWarmingEvent);
        AddEventHandler(NotifyEventTypes.EventHideWarning.ToString(), HideWarmingEvent);
        AddEventHandler(NotifyEventTypes.FirstJumpInGame.ToString(), FirstJumpEvent);
        AddEventHandler(NotifyEventTypes.EventWarningUnavailable.ToString(), HideWarmingItemsEvent);
        AddEventHandler(NotifyEventTypes.EventWarningAvailable.ToString(), ShowWarmingItemsEvent);

    }
}

/// <summary>
/// Pairs a cloned warning flag with the PosX it was created for.
/// </summary>
internal class WarmingFlag
{
    public GameObject TheFlag;
    public int ID;
}


//////////////////游戏中道具/////////////////////////
public class GamingViewItems : View
{

    #region 控制界面补丁
    /// <summary>
    /// One GameObject per item type, found by a name equal to the ItemTypes value's string form.
    /// </summary>
    public List<GameObject> Items;
    /// <summary>
    /// Items currently held, in pickup order; its count decides the slot of the next item added.
    /// </summary>
    private List<GameObject> m_myItems;
    public GameObject ItemRoot;
    private Vector3 m_itemPos;


    #endregion

    private bool hasRigist = false;
    void OnEnable()
    {
        // Setup runs only on the first enable, so held items and handlers survive the view being
        // disabled and re-enabled.
        if (hasRigist == false)
        {
            RegisterEventHandler();

            m_itemPos = Vector3.zero;
            m_myItems = new List<GameObject>();
            CommonTools.ApplyAllItem(Items, delegate(GameObject item)
            {
                item.SetActive(false);
            });

            hasRigist = true;
        }

    }
    /// <summary>
    /// Worked example: the first item goes to x 70, the second to 0, the third to -70. Adding an
    /// item already held does nothing; a new one is shown at the first frame of its clip.
    /// </summary>
    void AddItem(ItemTypes type)
    {
        GameObject item = Items.Find(delegate(GameObject candidate) { return candidate.name == type.ToString(); });
        if (item != null && !m_myItems.Contains(item))
        {
            m_myItems.Add(item);
            m_itemPos.x = 140 - 70 * m_myItems.Count;

            item.transform.localPosition = m_itemPos;

            item.SetActive(true);
            item.animation.Stop();
            item.SampleAnimation(item.animation.clip, 0);
        }
    }
    /// <summary>
    /// Plays the item's animation, but only for an item that is currently held.
    /// </summary>
    void WarnItem(ItemTypes type)
    {
        GameObject item = Items.Find(delegate(GameObject candidate) { return candidate.name == type.ToString(); });
        if (item != null && m_myItems.Contains(item))
        {
            item.animation.Play();
        }
    }
    void LoseItem(ItemTypes type)
    {
        GameObject item = Items.Find(delegate(GameObject candidate) { return candidate.name == type.ToString(); });
        if (item != null && m_myItems.Contains(item))
        {
            m_myItems.Remove(item);
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Picking up one item of a mutually exclusive pair drops the other before the new one is
    /// added.
    /// </summary>
    private void EventItemGetHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;

        #region 破解互斥关系
        switch (_ItemGetWarnLoseArgs.Type)
        {
            case ItemTypes.AntiMagnet:
                {
                    LoseItem(ItemTypes.Magnet);
                    break;
                }
            case ItemTypes.Magnet:
                {
                    LoseItem(ItemTypes.AntiMagnet);
                    break;
                }
            case ItemTypes.Parachute:
                {
                    LoseItem(ItemTypes.IronBall);
                    break;
                }
            case ItemTypes.IronBall:
                {
                    LoseItem(ItemTypes.Parachute);
                    break;
                }

        }
        #endregion

        AddItem(_ItemGetWarnLoseArgs.Type);
    }

    private void EventWarningHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;
        WarnItem(_ItemGetWarnLoseArgs.Type);
    }

    private void EventItemLoseHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;
        LoseItem(_ItemGetWarnLoseArgs.Type);
    }
    /// <summary>
    /// Forgets held items and poses each item at the last frame of its clip; the items stay active.
    /// </summary>
    private void GameOverHandle(NotifyArgs e)
    {
        m_myItems.Clear();
        CommonTools.ApplyAllItem(Items, delegate(GameObject item)
        {
            item.SampleAnimation(item.animation.clip, item.animation.clip.length);
        });
    }
    private void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventItemGet.ToString(), EventItemGetHandle);
        AddEventHandler(NotifyEventTypes.EventItemWarn.ToString(), EventWarningHandle);
        AddEventHandler(NotifyEventTypes.EventItemLose.ToString(), EventItemLoseHandle);
        AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverHandle);
    }

}
