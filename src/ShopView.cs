/*
 * Drives a three-tab shop: pet (pets and eggs), growing (skills) and avatar, each a UITable of
 * item prefabs inside a clipped drag panel. On the first enable after network data is ready it
 * sorts the package's pet list, shows the pet tab and builds one item per pet, egg, skill and
 * avatar. Later pet purchases are appended through the PetList model binding. The tab buttons
 * switch which table, tab marker and buttons are visible, and a drag event hides item parts that
 * fall outside a vertical window computed in Start1. Use events refresh pet or avatar items in
 * place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ShopView : View
{
    public GameObject SelectModel;
    public GameObject PetModel;
    public GameObject AvatarModel;
    public GameObject GrowingModel;
    //用于限制的Width
    public UIPanel PetDragPanel;
    public UIPanel GrowingDragPanel;
    public UIPanel AvatarDragPanel;

    public UITable PetTable;
    public UITable GrowingTable;
    public UITable AvatarTable;

    /// <summary>
    /// Ensures the event handlers and model binding are added once, however many times the view is
    /// enabled.
    /// </summary>
    private bool m_hasRigist = false;

    public GameObject PetBackGround;
    public GameObject GrowingBackGround;
    public GameObject AvatarBackGround;

    public GameObject PetButton;
    public GameObject GrowingButton;
    public GameObject AvatarButton;

    public UILabel PetTitleLable;
    public UILabel GrowingTitleLable;
    public UILabel AvatarTitleLable;

    public GameObject PetTap;
    public GameObject GrowingTap;
    public GameObject AvatarTap;

    /// <summary>
    /// Clone of the pet or egg item whose data has IsUsing set; if several are in use, the one
    /// created last wins.
    /// </summary>
    public GameObject ChooseedPetItem;

    public List<ShopViewPetItem> PetItems = new List<ShopViewPetItem>();
    public List<ShopViewGrowingItem> GrowingItems = new List<ShopViewGrowingItem>();
    public List<ShopViewAvatarItem> AvatarItems = new List<ShopViewAvatarItem>();

    /// <summary>
    /// Set after the first full build so later enables don't create duplicate items.
    /// </summary>
    private bool m_hasInitShopData = false;

    /// <summary>
    /// m_upLimit and m_downLimit bound the y range, measured as panel y plus item local y, inside
    /// which DragLitsener keeps item parts visible.
    /// </summary>
    private float m_upLimit;
    private float m_downLimit;
    #region 界面操作
    void Start1()
    {

        // Each table's parent panel gets its clip x and local x reset to 0 while keeping y, z and
        // w, so every scroll area starts at the same horizontal origin.
        PetTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.y, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.z, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        PetTable.transform.parent.transform.localPosition = new Vector3(0, PetTable.transform.parent.transform.localPosition.y, PetTable.transform.parent.transform.localPosition.z);
        GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.y, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.z, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        GrowingTable.transform.parent.transform.localPosition = new Vector3(0, GrowingTable.transform.parent.transform.localPosition.y, GrowingTable.transform.parent.transform.localPosition.z);
        AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0,AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.y,AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.z, AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        AvatarTable.transform.parent.transform.localPosition = new Vector3(0, AvatarTable.transform.parent.transform.localPosition.y, AvatarTable.transform.parent.transform.localPosition.z);

        // m_upLimit starts at 0, so after one call it is 192; a second call would raise it to 384.
        m_upLimit +=192f;
        // The lower limit is the pet panel's y minus 228, 523 and 194, that is y minus 945; with
        // the panel at y 0 it is -945. The same two limits are used for all three tabs.
        m_downLimit = PetDragPanel.transform.localPosition.y;
        m_downLimit -= 228f + 523f;
        m_downLimit -= 194f;
    }

    /// <summary>
    /// Each GoTo button shows exactly one of the four model roots and hides the other three.
    /// </summary>
    void GoToPetButton()
    {
        PetModel.SetActive(true);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(false);
        GrowingModel.SetActive(false);
    }

    void GoToAvatarButton()
    {
        PetModel.SetActive(false);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(true);
        GrowingModel.SetActive(false);
    }

    void GoToGrowingButton() 
    {
        PetModel.SetActive(false);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(false);
        GrowingModel.SetActive(true);
    }


    void OnEnable1()
    {
        if (m_hasRigist == false)
        {
            RigistEventHandllers();
            m_hasRigist = true;
        }

        // Runs only once data is loaded; if the view is enabled earlier, building waits for a
        // later enable.
        if (Service.HasLoadNetData == true && m_hasInitShopData == false)
        {
            // Sorting first means the items are instantiated in the sorted order of the pet list.
            ObjectManager.MyPkgModel.SortPetList();
            // The initial state shows the pet tab, hides the pet button and shows the buttons of
            // the other two tabs.
            PetTable.gameObject.SetActive(true);
            PetTap.SetActive(true);
            GrowingButton.SetActive(true);
            AvatarButton.SetActive(true);
            GrowingTable.gameObject.SetActive(false);
            GrowingTap.SetActive(false);
            PetButton.SetActive(false);
            AvatarTable.gameObject.SetActive(false);
            AvatarTap.SetActive(false);
            
            // Pets are created before eggs, so if both a pet and an egg are in use,
            // ChooseedPetItem ends on the egg.
            for (int i = 0; i < ObjectManager.MyPkgModel.PetList.Count; i++)
            {
                CreateAPetItem(ObjectManager.MyPkgModel.PetList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.PetEggList.Count; i++)
            {
                CreateAPetEggItem(ObjectManager.MyPkgModel.PetEggList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
            {
                CreateAGrowingItem(ObjectManager.MyPkgModel.SkillList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.AvatarList.Count; i++)
            {
                CreateAnAvatarItem(ObjectManager.MyPkgModel.AvatarList[i]);
            }

            m_hasInitShopData = true;
        }

    }

    //创建宠物蛋播
    void CreateAPetEggItem(PetEggData myData)
    {
        // The prefab is loaded from Resources by path on every call and must carry a
        // ShopViewPetItem component for the lines below.
        var clone = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewPetItem"));
        clone.transform.parent = PetTable.transform;
        clone.transform.localPosition = new Vector3(133.44f, 0, 0);
        clone.transform.localScale = new Vector3(1, 1, 1);
        // Egg names begin with "0" and pet names with "1", so any ordering by child name puts eggs
        // ahead of pets.
        clone.name = "0" + myData.EggID;
        var petItem = clone.GetComponent<ShopViewPetItem>();
        // Data and IsEgg are assigned before SetData so the item fills itself from the right
        // source.
        petItem.MyEggData = myData;
        petItem.IsEgg = true;
        PetItems.Add(petItem);
        petItem.SetData();

        if (myData.IsUsing == true)
        {
            ChooseedPetItem = clone;
        }
    }
    //创建宠物按钮
    void CreateAPetItem(PetData myData)
    {
        var clone = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewPetItem"));
        clone.transform.parent = PetTable.transform;
        clone.transform.localPosition = new Vector3(133.44f, 0, 0);
        clone.transform.localScale = new Vector3(1, 1, 1);
        clone.name = "1" + myData.SortName;
        var petItem = clone.GetComponent<ShopViewPetItem>();
        petItem.IsEgg = false;
        petItem.MyData = myData;
        PetItems.Add(petItem);
        petItem.SetData();

        // Asks the table to lay out its children again; only pet creation sets this flag, egg
        // creation does not.
        PetTable.repositionNow = true;

        if (myData.IsUsing == true)
        {
            ChooseedPetItem = clone;
        }
    }
    //创建技能
    void CreateAGrowingItem(SkillData myData)
    {
        var clone = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewGrowingItem"));
        clone.transform.parent = GrowingTable.transform;
        clone.transform.localPosition = new Vector3(133.44f, 0, 0);
        clone.transform.localScale = new Vector3(1, 1, 1);
        clone.name = myData.SkillName;
        var growingItem = clone.GetComponent<ShopViewGrowingItem>();
        growingItem.MyData = myData;
        GrowingItems.Add(growingItem);
        growingItem.SetData();
    }
    //创建道具
    void CreateAnAvatarItem(AvatarData myData)
    {
        var clone = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewAvatarItem"));
        clone.transform.parent = AvatarTable.transform;
        // Avatar items use x 130.44, whereas pet and growing items use 133.44.
        clone.transform.localPosition = new Vector3(130.44f, 0, 0);
        clone.transform.localScale = new Vector3(1, 1, 1);
        clone.name = myData.AvatarName;
        var avatarItem = clone.GetComponent<ShopViewAvatarItem>();
        avatarItem.MyData = myData;
        AvatarItems.Add(avatarItem);
        avatarItem.SetData();
    }

    //上方按钮
    void MyPetButton()
    {
        StartCoroutine(IEPetButton());
    }

    /// <summary>
    /// The chosen tab's table, its tab marker and the other two buttons are turned on first. The
    /// rest are turned off after a 0.01-second wait, so for that moment both the old and the new
    /// table are active.
    /// </summary>
    IEnumerator IEPetButton()
    {
        PetTable.gameObject.SetActive(true);
        PetTap.SetActive(true);
        GrowingButton.SetActive(true);
        AvatarButton.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        GrowingTable.gameObject.SetActive(false);
        GrowingTap.SetActive(false);
        PetButton.SetActive(false);
        AvatarTable.gameObject.SetActive(false);
        AvatarTap.SetActive(false);
    }

    void MyAvatarButton()
    {
        StartCoroutine(IEAvatarButton());
    }

    /// <summary>
    /// Same two-step switch as IEPetButton, targeting the avatar tab.
    /// </summary>
    IEnumerator IEAvatarButton()
    {
        PetButton.SetActive(true);
        GrowingButton.SetActive(true);
        AvatarTable.gameObject.SetActive(true);
        AvatarTap.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        AvatarButton.SetActive(false);
        PetTable.gameObject.SetActive(false);
        PetTap.SetActive(false);
        GrowingTable.gameObject.SetActive(false);
        GrowingTap.SetActive(false);
    }

    void MyGrowingButton()
    {
        StartCoroutine(IEGrowingButton());
    }

    /// <summary>
    /// Same two-step switch as IEPetButton, targeting the growing tab.
    /// </summary>
    IEnumerator IEGrowingButton()
    {
        GrowingTable.gameObject.SetActive(true);
        GrowingTap.SetActive(true);
        PetButton.SetActive(true);
        AvatarButton.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        PetTable.gameObject.SetActive(false);
        GrowingButton.SetActive(false);
        PetTap.SetActive(false);
        AvatarTable.gameObject.SetActive(false);
        AvatarTap.SetActive(false);
    }

    /// <summary>
    /// Goes to the main view's ready state rather than back to the previous screen.
    /// </summary>
    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);

    }
    #endregion
    #region EventHandle

    void BuyItemEvent(NotifyArgs e)
    { 
    }


    void PetListChange(NotifyArgs e)
    {
        // Only the last entry of PetList gets a new item, so each change is treated as one pet
        // appended at the end.
        CreateAPetItem(ObjectManager.MyPkgModel.PetList[ObjectManager.MyPkgModel.PetList.Count - 1]);
    }

    public void LoginInitEvent(NotifyArgs e)
    { 
    }

    /// <summary>
    /// Only the table that is currently active is checked. An item's position is the drag panel's y
    /// plus its own local y, and its parts are hidden when that sum is above m_upLimit or below
    /// m_downLimit. Example: a panel at 100 and an item at -50 give 50, which lies between 192 and
    /// -945, so the item stays shown.
    /// </summary>
    void DragLitsener(NotifyArgs e)
    {
        if (AvatarTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(AvatarItems, item =>
            {
                if (AvatarDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit || AvatarDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit)
                {
                    //美工为了加特效，故而做此人工修改。把item的icon穿过新手提示层所设，但是useButton依然在，故而复制了相同的一个button。
                    item.HideGroup.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                }
            }
           );
        }

        // Growing and pet items toggle TweenLable together with HideGroup, while avatar items
        // toggle only HideGroup.
        if (GrowingTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(GrowingItems, item =>
            {
                if (GrowingDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit || GrowingDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit)
                {
                    //美工为了加特效，故而做此人工修改。把item的icon穿过新手提示层所设，但是useButton依然在，故而复制了相同的一个button。
                    item.HideGroup.SetActive(false);
                    item.TweenLable.gameObject.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                    item.TweenLable.gameObject.SetActive(true);
                }
            }
           );
        }

        if (PetTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(PetItems, item =>
            {
                if (PetDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit || PetDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit)
                {
                    //美工为了加特效，故而做此人工修改。把item的icon穿过新手提示层所设，但是useButton依然在，故而复制了相同的一个button。
                    item.HideGroup.SetActive(false);
                    item.TweenLable.gameObject.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                    item.TweenLable.gameObject.SetActive(true);
                }
            }
           );
        }
    }

    /// <summary>
    /// Re-runs SetData on every pet item so each shows its current state after the event; no items
    /// are created or removed.
    /// </summary>
    void BuyAndUseItemEvent(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(PetItems, item =>
        {
            item.SetData();

        }
           );
    }

    void UseAvatarEvent(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(AvatarItems, item =>
        {
            item.SetData();

        }
           );
    }

    void RigistEventHandllers()
    {
        AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), BuyItemEvent);
        //当Petlist里面的Item信息发生变化的时候，说明购买了宠物道具或宠物蛋。
        BindModel(ObjectManager.MyPkgModel, "PetList", PetListChange);
        // Visibility clipping is evaluated when the drag panel raises its start-drag event.
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);

        AddEventHandler(NotifyEventTypes.ActionUseDragonFly.ToString(), BuyAndUseItemEvent);
        AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
    }


    #endregion

}
