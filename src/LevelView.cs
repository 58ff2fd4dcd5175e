/*
 * Builds and tears down one slice of the level from a LevelModel. InitModel must be called first;
 * InitData then places the slice on y by its group index. CreatThings spawns the platforms and
 * items through LevelViewFactory and keeps them in two lists. On each player position event,
 * entries below a line under the player are recycled, and CheckDeleteSelf destroys the whole slice
 * once its index falls behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     LevelView.cs
/// </summary>
public class LevelView : View
{
    private LevelModel m_levelModel;
    private List<ItemView> m_itemViews = new List<ItemView>();
    private List<PhyItemView> m_phyItemViews = new List<PhyItemView>();
    public LevelModel LevelModel
    {
        get { return m_levelModel; }
    }

    public void InitModel(LevelModel levelModel)
    {
        m_levelModel = levelModel;
    }

    void Start()
    {
        RegisterEventHandler();
    }

    /// <summary>
    /// Platforms more than 70 units below this slice's own y are recycled first, then one safe
    /// platform is added.
    /// </summary>
    public void CreateSafePlatform()
    {
        //检查销毁保险平台
        var thosePhyItemViews = m_phyItemViews.FindAll(item => item.CheckDestory((int)transform.position.y - 70));
        // MyLevelID / 10000 == 0 holds for IDs below 10000, so together with the second test the
        // theme advances only for IDs 1001 to 9999.
        if (m_levelModel.MyLevelID / 10000 == 0 && m_levelModel.MyLevelID > 1000)
        {
            ThemeManager.Instance.ShowNextTheme();
        }
        if (thosePhyItemViews != null)
        {
            thosePhyItemViews.ApplyAllItem(item =>
            {
                m_phyItemViews.Remove(item);
                LevelViewFactory.Instance.RecyclePhyItemView(item);
            });
        }
        //创建保险平台
        CreatPhyItem(m_levelModel.SafePlatformModel);
    }

    public void InitData()
    {
        Vector3 pos = Vector3.zero;
        if (m_levelModel.LevelType == LevelTypes.Normal)
        {
            // Each group index spans 384 units and normal slices sit 96 units up, so index 2 gives
            // y = 864.
            pos.y = m_levelModel.GroupIndex * 384 + 96;
        }
        if (m_levelModel.LevelType == LevelTypes.FeverLevel)
        {
            // Fever slices are pushed to z = -1000 and sit 192 units up, so index 1 gives y = 576.
            pos.z = -1000;
            pos.y = m_levelModel.GroupIndex * 384 + 192;
        }
        transform.position = pos;
    }

    public void CreatThings()
    {
        // Only the first normal slice is filled at once, walking the lists from last to first;
        // every other slice spreads creation over frames with coroutines.
        if (m_levelModel.GroupIndex == 0 && m_levelModel.LevelType == LevelTypes.Normal)
        {
            CreatPhyItemsImd();
            CreatItemsImd();
        }
        else
        {
            StartCoroutine(CreatPhyItems());
            StartCoroutine(CreatItems());
        }
    }

    private void CreatPhyItemsImd()
    {
        if (m_levelModel == null || m_levelModel.PhyItemModels == null)
        {
            Debug.Log("LevelModel 是TMB空的");
        }
        int i = m_levelModel.PhyItemModels.Count;
        while (i > 0)
        {
            i--;
            CreatPhyItem(m_levelModel.PhyItemModels[i]);
        }
    }

    private void CreatItemsImd()
    {
        int i = m_levelModel.ItemModels.Count;
        while (i > 0)
        {
            i--;
            CreatItem(m_levelModel.ItemModels[i]);
        }
    }

    private IEnumerator CreatPhyItems()
    {
        for (int i = 0; i < m_levelModel.PhyItemModels.Count; i++)
        {
            CreatPhyItem(m_levelModel.PhyItemModels[i]);
            // Yielding an ordinary value such as 3 just waits one frame in Unity, so one platform
            // is created per frame.
            yield return 3;
        }
    }

    private IEnumerator CreatItems()
    {
        for (int i = 0; i < m_levelModel.ItemModels.Count; i++)
        {
            CreatItem(m_levelModel.ItemModels[i]);
            yield return 3;
        }
    }

    private void CreatPhyItem(PhyItemModel phyItemModel)
    {
        PhyItemView phyItemView = LevelViewFactory.Instance.GetPhyItemView(phyItemModel);
        phyItemView.SetPos(phyItemModel.Position + transform.position);
        m_phyItemViews.Add(phyItemView);
    }

    private void CreatItem(ItemModel itemModel)
    {
        ItemView theItemView = LevelViewFactory.Instance.GetItemView(itemModel);
        theItemView.SetPos(itemModel.Position + transform.position);
        // The type test is an exact match, so only ItemGroupView itself gets its children built,
        // not its subclasses.
        if (theItemView.GetType() == typeof(ItemGroupView))
        {
            ((ItemGroupView)theItemView).CreatChildren();
        }
        m_itemViews.Add(theItemView);
    }

    //内存销毁leveview
    public bool CheckDeleteSelf(int index)
    {
        // A slice is destroyed when its group index is behind index; with index 3, slices 0 to 2
        // go.
        if (m_levelModel.GroupIndex < index)
        {
            DeleteSelf();
            return true;
        }
        return false;
    }

    public void DeleteSelf()
    {
        // Destroy takes effect at the end of the frame, so the loops below still run; only views
        // whose IsEnable is still false go back to the factory.
        Object.Destroy(gameObject);
        m_phyItemViews.ApplyAllItem(item =>
        {
            if (!item.IsEnable)
            {
                LevelViewFactory.Instance.RecyclePhyItemView(item);
            }
        });
        m_itemViews.ApplyAllItem(item =>
        {
            if (!item.IsEnable)
            {
                LevelViewFactory.Instance.RecycleItemView(item);
            }
        });
    }

    public void MeldaraPosChangeHandle(NotifyArgs e)
    {
        // The recycle line sits 172 units below the player, so a player at 1000 recycles anything
        // below y 828.
        MeldaraPosChangeArgs meldaraPosChangeArgs = e as MeldaraPosChangeArgs;
        // 对回收标准做调整
        int deadPos = meldaraPosChangeArgs.MeldaraPos - 172;

        // Matches are gathered first and removed afterwards, so each list is not changed while
        // FindAll scans it.
        var theItemView = m_phyItemViews.FindAll(item => item.CheckDestory(deadPos));
        if (theItemView != null)
        {
            theItemView.ApplyAllItem(item =>
            {
                m_phyItemViews.Remove(item);
                LevelViewFactory.Instance.RecyclePhyItemView(item);
            });
        }
        var theList = m_itemViews.FindAll(item => item.CheckDestory(deadPos));
        if (theList != null)
        {
            theList.ApplyAllItem(item =>
            {
                m_itemViews.Remove(item);
                LevelViewFactory.Instance.RecycleItemView(item);
            });
        }
    }

    public void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventMeldaraPosChange.ToString(), MeldaraPosChangeHandle);
    }
}
