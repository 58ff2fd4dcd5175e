/*
 * Shows the achievement list in a UITable. On the first enable after network data has loaded, it
 * sorts the achievement model and creates one item prefab per achievement in sorted order. Every
 * later enable and every collect event only refreshes the existing items. Update keeps asking the
 * table to reposition for a short window (1 second at start, 0.5 seconds after each SetData) so
 * the layout follows changed item content.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务界面
/// </summary>
public class MissionView : View
{
    public UITable MissionTable;

    List<MissionViewAchieveItem> AchievementRecords = new List<MissionViewAchieveItem>();
    private bool hasRigist = false;
    private bool hasInitial = false;
    private float m_upLimit;
    private float m_downLimit;
    /// <summary>
    /// Seconds left during which Update requests a table reposition; it counts down by frame time.
    /// </summary>
    private float rePositionTime = 1;


    void Update()
    {
        if (rePositionTime > 0)
        {
            // Requested on every frame of the window, not once, e.g. 0.5 seconds at 60 fps gives
            // about 30 requests.
            MissionTable.repositionNow = true;
            rePositionTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 激活时刷新
    /// </summary>
    void OnEnable()
    {
        if (!hasRigist)
        {
            RegistEvent();
            hasRigist = true;
        }

        // Before the network data is loaded nothing is built and hasInitial stays false, so a
        // later call such as LoginInitEvent can still create the items.
        if (Service.HasLoadNetData)
        {
            if (!hasInitial)
            {
                // Sorting before creation makes the child order match the sorted AchiList.
                new SortAchiCommand().Execute();
                for (int i = 0; i < ObjectManager.MyAchiModel.AchiList.Count; i++)
                {
                    CreateAnAchievementItem(ObjectManager.MyAchiModel.AchiList[i]);
                }
                hasInitial = true;
            }

            SetData();
        }

    }

    /// <summary>
    /// 设置显示信息
    /// </summary>
    public void SetData()
    {
        // The existing items are not reordered here; each one is only told to refresh through its
        // SetData.
        new SortAchiCommand().Execute();
        for (int i = 0; i < AchievementRecords.Count; i++)
        {
            ResetView(AchievementRecords[i]);
        }

        rePositionTime = 0.5f;
    }
        

    /// <summary>
    /// 添加一项成就
    /// </summary>
    /// <param name="myData"></param>
    private void CreateAnAchievementItem(AchiData myData)
    {

        // Reparenting keeps world values, so local position and scale are reset right after the
        // item is placed under the table.
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/MissionViewAchieveItem"));
        go.transform.parent = MissionTable.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.name = myData.Name;
        MissionViewAchieveItem MyAchi = go.GetComponent<MissionViewAchieveItem>();
        // MyData is assigned before SetData so the item has something to display.
        MyAchi.MyData = myData;

        AchievementRecords.Add(MyAchi);
        MyAchi.SetData();
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    /// <param name="theitem"></param>
    public void ResetView(MissionViewAchieveItem theitem)
    {
        theitem.SetData();
    }

    /// <summary>
    /// 退出界面
    /// </summary>
    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    /// <summary>
    /// Performs the same transition as MyReturnButton.
    /// </summary>
    private void GameStartButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    /// <summary>
    /// 当成就被收集时触发
    /// </summary>
    /// <param name="e"></param>
    private void AchiCollectedEvent(NotifyArgs e)
    {
        // The collect event does not say which achievement changed, so every item is refreshed.
        for (int i = 0; i < AchievementRecords.Count; i++)
        {
            AchievementRecords[i].SetData();
        }
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    /// <param name="e">参数</param>
    public void LoginInitEvent(NotifyArgs e)
    {
        // Runs the OnEnable logic again; the registration flag keeps handlers from being added
        // twice.
        OnEnable();
    }

    private void DragLitsener(NotifyArgs e)
    {
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    private void RegistEvent()
    {
        // 注册成就被收集事件
        AddEventHandler(NotifyEventTypes.EventAchiCollect.ToString(), AchiCollectedEvent);

        // 监听拖拽
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
    }
}
