/*
 * Snaps a horizontally swiped container between two pages: the ready view (index 0) and the rank
 * view (index 1). Update tracks whether the primary button is held. Once it is released and a
 * target page is set in CloserObject, Update tweens MoveObject so that page is centred, moves the
 * background to that page's height, sets the sub-state to Ready, raises UIMainChange and clears
 * the target. GameBeginButton selects the rank page as the target, and ChangeEvent jumps straight
 * to a page given as the text "0" or "1", with no tween.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 点击判断层
/// </summary>
public class RankAndReadyTouchView : View
{
    public Transform MoveObject;
    public float MoveSpeed = 1;

    public GameObject _ReadyView;
    public GameObject _RankView;

    #region 成员变量
    private Vector2 OldPos;
    private Vector2 StartPos;
    /// <summary>
    /// The pages of the swipe: index 0 is the ready view, index 1 the rank view.
    /// </summary>
    private List<Transform> ChildObjects;
    private Transform CloserObject;
    /// <summary>
    /// Set on press and cleared on release; snapping only happens while it is false.
    /// </summary>
    private bool m_isMouseOn = false;                       // 当前鼠标移动事件是否有效
    private float m_pressTime;                              // 点击的时候的加速时间
    private bool m_pressTimeCountSwitch = false;            // 按住计数的开关
    #endregion

    private bool hasRegist = false;
    /// <summary>
    /// OnEnable的时候绑定事件
    /// </summary>
    void OnEnable()
    {
        // 绑定事件
        if (!hasRegist)
        {
            RegistEvent();

            hasRegist = true;
        }
    }

    void Start()
    {
        // The list is built in Start, so its order fixes the page indexes used by Update and
        // ChangeEvent.
        ChildObjects = new List<Transform>();
        ChildObjects.Add(_ReadyView.transform);
        ChildObjects.Add(_RankView.transform);
    }

    void Update()
    {
        // While time is paused or slowed below normal, input and snapping are skipped entirely.
        if (Time.timeScale < 1)
        {
            return;
        }

        // 计时器有效，则累计按压时间
        if (m_pressTimeCountSwitch)
        {
            m_pressTime += Time.deltaTime;
        }

        if (Input.GetMouseButtonDown(0))
        {
            m_isMouseOn = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            m_isMouseOn = false;
        }

        if (Input.GetMouseButton(0))
        {
        }

        // 如果当前鼠标移动事件无效&& 要滚动的面板对象不为空
        if (!m_isMouseOn && CloserObject != null)
        {
            // 如果面板对象当前的离最近的中心点的距离不为0.无论正负
            if (MoveObject.localPosition.x != -CloserObject.localPosition.x)
            {
                // 创建最终的层的坐标

                // Index == 0 ，代表是个人信息，是个大界面，中心的Y坐标是730
                // Index == 1 ，代表是排行榜，是个小界面，中心的Y坐标是1045
                // Index == 2 ，代表是任务，是个大界面，中心的Y坐标是730

                Vector3 targetPos = new Vector3(-CloserObject.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);

                // 动态层滚动到最终的坐标点
                TweenPosition.Begin(MoveObject.gameObject, 0.2f, targetPos);

                // 如果是个人信息
                if (ChildObjects.IndexOf(CloserObject) == 0)
                {
                    // 拖动界面置于最上层
                    RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 730, 90);
                    // Both branches set the sub-state to Ready; they differ only in the background
                    // height, 730 for the ready page and 1045 for the other.
                    SceneManager.SubState = UIMainSubStatus.Ready;
                }
                else
                {
                    // 拖动界面置于最下层
                    RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 1045, 90);
                    SceneManager.SubState = UIMainSubStatus.Ready;
                }
                // Raised after the tween starts; the event carries no data.
                RaiseEvent(NotifyEventTypes.UIMainChange.ToString(), null);
                // Clearing the target makes the snap run once; later frames skip this block until
                // a new target is set.
                CloserObject = null;
            }
        }
    }
    #region 游戏开始
    /// <summary>
    /// 游戏开始
    /// </summary>
    private void GameBeginButton()
    {
        // Only sets the target; the next Update with the button released tweens to it, e.g. a rank
        // page at x 640 sends MoveObject to x −640 over 0.2 seconds.
        CloserObject = ChildObjects[1];

        // The same page description becomes the current page and is also pushed onto the history
        // stack.
        SceneManager.CurrentPage = new FromPage { UIState = UIStatus.MainView, SubUIState = UIMainSubStatus.Ready };
        SceneManager.FromPageStack.Push(new FromPage { UIState = UIStatus.MainView, SubUIState = UIMainSubStatus.Ready });
    }
    #endregion

    /// <summary>
    /// 接受改变界面的消息
    /// </summary>
    /// <param name="e">数据参数</param>
    private void ChangeEvent(NotifyArgs e)
    {
        // The page index arrives as the Text of UITipsPopArgs.
        UITipsPopArgs args = e as UITipsPopArgs;

        // ChildObjects is null before Start runs, so change events that arrive earlier are
        // ignored.
        if (ChildObjects != null)
        {
            // 个人信息界面
            if (args.Text == "0")
            {
                CloserObject = ChildObjects[0];

                Vector3 targetPos = new Vector3(-CloserObject.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);

                // Assigned directly, with no tween and no UIMainChange event, unlike the snap path
                // in Update.
                MoveObject.gameObject.transform.localPosition = targetPos;

                // 拖动界面置于最上层
                RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 730, 90);
                // Cleared right away so Update does not tween to the same page again.
                CloserObject = null;
                // Both pages get scale 1 again after the jump.
                ChildObjects[1].transform.localScale = new Vector3(1f, 1f, 1f);
                ChildObjects[0].transform.localScale = new Vector3(1f, 1f, 1f);
            }
            // 排行榜界面
            else if (args.Text == "1")
            {
                CloserObject = ChildObjects[1];

                Vector3 targetPos = new Vector3(-CloserObject.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);

                // Same instant jump as the ready branch, centring the rank page.
                MoveObject.gameObject.transform.localPosition = targetPos;

                // 拖动界面置于最下层
                RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 1045, 90);
                CloserObject = null;
                ChildObjects[0].transform.localScale = new Vector3(1f, 1f, 1f);
                ChildObjects[1].transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    // 绑定事件
    private void RegistEvent()
    {
    }
}
