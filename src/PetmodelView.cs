/*
 * Drives the pet shop screen, which has two modes: an egg mode for buying and cracking pet eggs
 * and a pet mode for viewing, choosing and levelling up owned pets. OnEnable builds three lists
 * once from ObjectManager.MyPkgModel: a combined item list, a pet list with grid icons, and an egg
 * list, and sorts each by descending ID. Button handlers send purchase, choose and level-up
 * requests, and the view changes only when the matching notify events arrive through handlers
 * registered in RigistEventHandllers. SetEggViewData and SetPetViewData redraw the screen from
 * CurrentEggIndex or CurrentPetIndex. Each redraw destroys the previous pet avatar and skill rows
 * before it builds new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宠物商店。
/// 可以砸一枚宠物蛋获得相应的宠物。
/// 可以点击宠物进行查看和升级操作。
/// </summary>
public class PetmodelView : View
{
    //宠物Item列表
    private List<PetModelItem> TheItemList;

    /// <summary>
    /// 储存宠物Item信息。
    /// </summary>
    public List<PetItemData> ThePetList;

    /// <summary>
    /// 当前选中的宠物的索引值，在宠物展示界面内。
    /// </summary>
    public int CurrentPetIndex;

    /// <summary>
    /// 储存宠物蛋的数据
    /// </summary>
    private List<PetEggData> TheEggList;

    /// <summary>
    /// Index into TheEggList of the egg shown in egg mode. Swipes and the side buttons move it, and
    /// BuyEggAgain resets it.
    /// </summary>
    private int CurrentEggIndex;

    /// <summary>
    /// 标记是从其他界面跳转过来的
    /// </summary>
    [HideInInspector]
    public FromPage fromPage;

    /// <summary>
    /// Index into the combined TheItemList, read by SetData and m_currentData. It counts pets and
    /// eggs together, so it is separate from CurrentPetIndex and CurrentEggIndex.
    /// </summary>
    private int CurrentIndex;
    public GameObject BreakPanel;

    /// <summary>
    /// Set after the first OnEnable registers event handlers, so disabling and re-enabling the view
    /// never registers them twice.
    /// </summary>
    private bool m_hasRigist;
    /// <summary>
    /// Set once the lists are built from loaded network data. Until then OnEnable retries on every
    /// enable, and the lists stay null.
    /// </summary>
    private bool m_hasInitShopData;

    /// <summary>
    /// Avatar shown in the main view. Each redraw destroys it and creates it again through
    /// InstancePet.
    /// </summary>
    private GameObject PetAvatarObject;
    private GameObject GetAPetAvatarObject;
    private GameObject PetSynthesisSucessObject;

    /// <summary>
    /// Star icons and their backgrounds for the main view, the get-a-pet panel and the new-pet
    /// panel. CommonTools.StarNum fills them from a pet's Quality, and egg views switch all of the
    /// main ones off.
    /// </summary>
    public GameObject[] Stars;
    public GameObject[] GetAPetStars;
    public GameObject[] GetNewPetStars;
    public GameObject[] StarsBG;
    public GameObject[] GetAPetStarsBG;
    public GameObject[] GetNewPetStarsBG;

    public UISprite PetLevelUpLowSprite;
    public UISprite PetLevelUpHightSprite;
    public UISprite PetLevelUpNormalSprite;
    public MyGrid MyPetGrid;
    public UILabel PetLevelUpNameLable;
    public GameObject PetLevelUpAnimation;
    public GameObject[] PetLevelUpStars;
    public GameObject[] PetLevelUpStarsBG;
    public GameObject PetLevelUpHideGroup;
    public UISprite PetLevelSprite;

    public UISprite GetNewPetLevelSprite;
    public UISprite GetAPetPetLevelSprite;

    public GameObject PetShadow;
    public GameObject LeveUpEffect;
    public UILabel PetNameLable;
    public UILabel GetAPetPetNameLable;

    public UILabel GetNewPetPetNameLable;
    public GameObject GetAPetAnimation;
    public GameObject GetAPetHideGroup;
    public UILabel PetSelectLable;
    public UILabel EggPriceLable;
    public UILabel EggNameLable;
    public UILabel EggDesLable;
    public UISprite SelectButtonBackgroundSprite;
    public UILabel LeveUpCreamCount;
    public UIButton LeveUpButton;
    public UILabel DetailLable;
    public GameObject DetailBackGround;
    public GameObject EggObject;
    public GameObject PetGroupObject;
    public GameObject PriceObject;
    public GameObject GetAPetGroupObject;
    /// <summary>
    /// Avatar in the get-a-pet panel. It is kept apart from PetAvatarObject so the main avatar
    /// survives while the reveal plays.
    /// </summary>
    private GameObject GetAPetAvatar;

    public GameObject PetsNormalGroupObject;
    public GameObject PetsSkillGroupObject;
    public AnimationClip SmallPetAni;

    /// <summary>
    /// 宠物展示界面的动画节点的父节点
    /// </summary>
    public GameObject PetAnimationRoot;

    public GameObject LeftRightButtonGroupObject;
    public GameObject GetPetAnimation;
    public GameObject PetsSynthesisAnimation;

    public Texture GoldEggTexture;
    public Texture NormalEggTexture;
    public GameObject TheGetPetLight;
    public GameObject TheLevelUpLight;
    public Texture GetNormalEggTexture;
    public Texture GetGoldenEggTextur;

    public UISprite Help_EggButtonSpring;
    public UITexture GetPetTexture;

    /// <summary>
    /// Pet received from the last cracked egg. GetPet sets it, and CheckPetDataSynthesisButton and
    /// CheckPetDataButton use it.
    /// </summary>
    private PetData TheGetPetData;
    private bool isPetLevelUp;
    /// <summary>
    /// State of the detail popup: 0 hidden, 1 showing the pet description, 2 showing the skill
    /// description. Both detail buttons and each redraw update it.
    /// </summary>
    private int DetailStatus;

    /// <summary>
    /// Screen x position where the current press began, compared on release to detect a swipe.
    /// </summary>
    private float m_mouseStartX;
    public GameObject LeftSelectButton;
    public GameObject RightSelectButton;
    /// <summary>
    /// Armed by EggClick and cleared on the next mouse release, so each click on the egg allows one
    /// swipe at most.
    /// </summary>
    private bool CanMove;
    private PetData m_levelUpPetData;
    /// <summary>
    /// Set to 0 for a diamond purchase and 1 for a coin purchase. SetGetAPetViewData uses it to
    /// pick the reveal texture, and BuyEggAgain uses it as an egg index.
    /// </summary>
    private int m_lastTimeBuyEgg;
    /// <summary>
    /// Skill rows currently on screen, from either panel. CreateSkillItems destroys them all before
    /// it adds new rows, so only one set ever exists.
    /// </summary>
    private List<GameObject> TheSkillItemList = new List<GameObject>();

    /// <summary>
    /// Returns null only when the pet list is null or empty. Otherwise CurrentPetIndex must lie
    /// within the list, because the index is not range-checked.
    /// </summary>
    private PetData m_currentPetData
    {
        get
        {
            if (ThePetList != null && ThePetList.Count > 0)
            {
                return ThePetList[CurrentPetIndex].PetData;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Returns null only when the egg list is null. A non-null list must be non-empty and
    /// CurrentEggIndex valid, because the index is not range-checked.
    /// </summary>
    private PetEggData m_currentEggData
    {
        get
        {
            if (TheEggList != null)
            {
                return TheEggList[CurrentEggIndex];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Same pattern as the egg and pet properties, over the combined list indexed by CurrentIndex.
    /// </summary>
    private PetModelItem m_currentData
    {
        get
        {
            if (TheItemList != null)
            {
                return TheItemList[CurrentIndex];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Runs every frame to keep the help button sprite in step with the current mode and to turn a
    /// press and release into a left or right swipe between eggs.
    /// </summary>
    private void Update()
    {
        // Pet mode shows the egg icon when m_isToReady is set and otherwise a question mark. Any
        // other mode shows the pet-select icon, which matches where OnHelpButton navigates.
        if (!PetGroupObject.activeSelf)
        {
            Help_EggButtonSpring.spriteName = "btn_selectPet";
        }
        else
        {
            if (m_isToReady)
            {
                Help_EggButtonSpring.spriteName = "btn_peteg";
            }
            else
            {
                Help_EggButtonSpring.spriteName = "icon_wenhao";
            }
            
        }

        // Only a press that starts after EggClick has armed the swipe records a start position, so
        // drags elsewhere on the screen are ignored.
        if (CanMove)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_mouseStartX = Input.mousePosition.x;
            }

            if (Input.GetMouseButton(0))
            {

            }

            if (Input.GetMouseButtonUp(0))
            {
                // The drag must exceed 150 pixels. For example, pressing at x=400 and releasing at
                // x=600 gives +200 and selects the egg to the left, releasing at x=200 gives -200
                // and selects the right one, and a drag of 100 changes nothing.
                if (Input.mousePosition.x - m_mouseStartX > 150)
                {
                    SelectLeftItemButton();
                }
                else if (Input.mousePosition.x - m_mouseStartX < -150)
                {
                    SelectRightItemButton();
                }
                else
                {

                }
                // Puts the avatar back at x=0 after every release, whether or not the selection
                // changed.
                if (PetAvatarObject != null)
                {
                    PetAvatarObject.transform.localPosition = new Vector3(0, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
                }
                // Disarms the swipe, so another EggClick is needed before the next one.
                CanMove = false;
            }
        }
    }

    /// <summary>
    /// Hides the left arrow at the first egg and the right arrow at the last egg, or when no egg
    /// list exists yet. Call it after each change to CurrentEggIndex.
    /// </summary>
    private void ShowSelectButton()
    {
        if (CurrentEggIndex == 0)
        {
            LeftSelectButton.SetActive(false);
        }
        else
        {
            LeftSelectButton.SetActive(true);

        }
        if (TheEggList == null || CurrentEggIndex == TheEggList.Count - 1)
        {
            RightSelectButton.SetActive(false);
        }
        else
        {
            RightSelectButton.SetActive(true);
        }
    }

    private void OnEnable()
    {
        // Registration and hiding BreakPanel happen only on the first enable.
        if (!m_hasRigist)
        {
            RigistEventHandllers();
            BreakPanel.SetActive(false);
            m_hasRigist = true;
        }

        // Builds the lists only after network data has loaded. If it is not loaded yet, the next
        // enable tries again.
        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            TheItemList = new List<PetModelItem>();
            ThePetList = new List<PetItemData>();
            TheEggList = new List<PetEggData>();

            for (int i = 0; i < ObjectManager.MyPkgModel.PetList.Count; i++)
            {
                CreateAPetItem(ObjectManager.MyPkgModel.PetList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.PetEggList.Count; i++)
            {
                CreateAPetEggItem(ObjectManager.MyPkgModel.PetEggList[i]);
            }
            // Sorting must follow all item creation, because the pet index search below and every
            // later index lookup assume the sorted order.
            SortListByID();

            // Picks the pet flagged IsUsing. If several are flagged, the last one in sorted order
            // wins. If none is flagged, CurrentPetIndex keeps its previous value.
            for (int i = 0; i < ThePetList.Count; i++)
            {
                if (ThePetList[i].PetData.IsUsing)
                {
                    CurrentPetIndex = i;
                }
            }
            m_hasInitShopData = true;
        }

        ShowSelectButton();
    }

    /// <summary>
    /// 生成宠物Item和物体
    /// </summary>
    ///<param name="data">宠物数据</param>
    private void CreateAPetItem(PetData data)
    {
        // Adds the pet to both the combined list and the pet list. Callers must run SortListByID
        // afterwards to restore the descending order.
        PetModelItem PetItem = new PetModelItem();
        PetItemData petItemGameObject = new PetItemData();

        PetItem.IsEgg = false;
        PetItem.PetData = data;
        TheItemList.Add(PetItem);

        petItemGameObject.PetData = data;
        // The icon is loaded from Resources and placed under MyPetGrid with unit scale so the grid
        // can lay it out.
        petItemGameObject.IconObject = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/PetIconItem")));
        petItemGameObject.IconObject.transform.parent = MyPetGrid.transform;
        petItemGameObject.IconObject.transform.localScale = new Vector3(1, 1, 1);
        petItemGameObject.IconObject.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = petItemGameObject.PetData.IconName;
        // Icon clicks are sent to the grid object, and the icon view keeps a grid reference as
        // well.
        petItemGameObject.IconObject.GetComponent<UIButtonMessage>().target = MyPetGrid.gameObject;
        petItemGameObject.IconObject.GetComponent<PetIconItemView>().Grid = MyPetGrid;

        ThePetList.Add(petItemGameObject);
    }

    /// <summary>
    /// Eggs get no grid icon. They are only added to the combined list and the egg list.
    /// </summary>
    private void CreateAPetEggItem(PetEggData data)
    {
        PetModelItem PetItem = new PetModelItem();
        PetItem.IsEgg = true;
        PetItem.EggData = data;

        TheItemList.Add(PetItem);
        TheEggList.Add(data);
    }
    
    /// <summary>
    /// 处理商店中宠物相关详细介绍的显示
    /// </summary>
    private void PetDetailButton()
    {
        // The pet button toggles. Pressing it while the pet text shows (status 1) hides the popup,
        // pressing it while the skill text shows (status 2) switches to the pet text, and pressing
        // it while hidden opens the popup on the pet text.
        if (DetailBackGround.activeSelf)
        {
            if (DetailStatus == 1)
            {
                DetailBackGround.SetActive(false);
                DetailLable.text = string.Empty;
                DetailStatus = 0;
            }
            else if (DetailStatus == 2)
            {
                DetailLable.text = m_currentPetData.PetDetail;
                DetailStatus = 1;
            }

        }
        else
        {
            DetailBackGround.SetActive(true);
            DetailLable.text = m_currentPetData.PetDetail;
            DetailStatus = 1;
        }
    }

    /// <summary>
    /// 处理商店中宠物相关详细介绍的显示
    /// </summary>
    private void SkillDetailButton()
    {
        // Mirror of PetDetailButton. The skill button hides the popup from status 2, switches from
        // status 1 to the skill text, and opens it on the skill text when hidden.
        if (DetailBackGround.activeSelf)
        {
            if (DetailStatus == 1)
            {
                DetailLable.text = m_currentPetData.SkillDetail;
                DetailStatus = 2;
            }
            else if (DetailStatus == 2)
            {
                DetailBackGround.SetActive(false);
                DetailLable.text = string.Empty;
                DetailStatus = 0;
            }

        }
        else
        {
            DetailBackGround.SetActive(true);
            DetailLable.text = m_currentPetData.SkillDetail;
            DetailStatus = 2;
        }
    }

    /// <summary>
    /// Linear scan that returns on the first SkillID match. An empty list gives false.
    /// </summary>
    private bool SkillListContainsId(List<AbilitySkillData> skills, int ID)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillID == ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same linear scan as SkillListContainsId, matching on SkillType instead of ID.
    /// </summary>
    private bool SkillListContainsType(List<AbilitySkillData> skills, SkillType type)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillType == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 创建并显示宠物技能
    /// </summary>
    private void CreateSkillItems(Transform parant = null, PetData thePet = null)
    {
        // Rows are stacked downward from (100, -460) in 55-unit steps under the given parent, or
        // under PetsSkillGroupObject when none is given. thePet is dereferenced, so callers must
        // pass a pet even though the parameter defaults to null.
        Transform Parant;
        int StartY = -460;
        int StartX = 100;
        if (parant == null)
        {
            Parant = PetsSkillGroupObject.transform;
        }
        else
        {
            Parant = parant;
        }
        // Clears the rows left by any earlier call, including rows that belong to the other
        // panel's parent.
        for (int i = 0; i < TheSkillItemList.Count; i++)
        {
            GameObject.Destroy(TheSkillItemList[i]);
        }
        TheSkillItemList.Clear();


        // Each condition adds its rows only when the stat is present. For example, a pet with
        // ExtraAdd 10 and CloneNum 2 gets rows at y=-460, -515 and -570, with no FeverAdd row and
        // no Remark rows.
        if (thePet.ExtraAdd > 0)
        {
            GameObject DraftItem = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem.transform.parent = Parant;
            DraftItem.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem = DraftItem.GetComponent<SkillItem>();
            MyItem.SetData(new Color32(9, 95, 20, 255),new Color32(231,240,211,255),"+"+thePet.ExtraAdd+"%", "icon_tongchijiacheng");
            DraftItem.transform.localPosition = new Vector3(StartX, StartY, 0);
            // Moves the next row's position 55 units lower.
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem);
        }

        if (thePet.FeverAdd > 0)
        {
            GameObject DraftItem = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem.transform.parent = Parant;
            DraftItem.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem = DraftItem.GetComponent<SkillItem>();
            MyItem.SetData(new Color32(12,88,138,255), new Color32(201, 234, 251, 255), "+" + thePet.FeverAdd + "秒", "icon_chaojijiangli");
            DraftItem.transform.localPosition = new Vector3(StartX, StartY, 0);
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem);
        }

        if (thePet.CloneNum>0)
        {
            GameObject DraftItem = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem.transform.parent = Parant;
            DraftItem.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem = DraftItem.GetComponent<SkillItem>();
            MyItem.SetData(new Color32(140, 90, 19, 255), new Color32(254, 243, 215, 255), thePet.CloneNum.ToString(), "icon_fenshenshuliang");
            DraftItem.transform.localPosition = new Vector3(StartX, StartY, 0);
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem);

            // A positive clone count always adds a second row for the clone duration, so this
            // branch adds two rows.
            GameObject DraftItem1 = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem1.transform.parent = Parant;
            DraftItem1.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem1 = DraftItem1.GetComponent<SkillItem>();
            // The duration is stored as a fraction and shown as a percent, so a CloneTimePct of
            // 0.25 appears as "25%".
            MyItem1.SetData(new Color32(202, 146, 129, 255), new Color32(252, 204, 204, 255), (thePet.CloneTimePct*100).ToString() + "%", "icon_fenshenshichang");
            DraftItem1.transform.localPosition = new Vector3(StartX, StartY, 0);
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem1);
        }
        
        if (!string.IsNullOrEmpty(thePet.Remark))
        {
            GameObject DraftItem = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem.transform.parent = Parant;
            DraftItem.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem = DraftItem.GetComponent<SkillItem>();
            MyItem.SetData(new Color32(12,88,138,255),new Color32(201,234,251,255),thePet.Remark,"icon_shengchanjineng");
            DraftItem.transform.localPosition = new Vector3(StartX, StartY, 0);
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem);

            GameObject DraftItem1 = (GameObject)GameObject.Instantiate((Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem")));
            DraftItem1.transform.parent = Parant;
            DraftItem1.transform.localScale = new Vector3(1, 1, 1);
            SkillItem MyItem1 = DraftItem1.GetComponent<SkillItem>();
            MyItem1.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), thePet.Interval + "秒", "icon_shengchanjiange");
            DraftItem1.transform.localPosition = new Vector3(StartX, StartY, 0);
            StartY = (StartY - 55);
            TheSkillItemList.Add(DraftItem1);
        }

        // The default skill group is activated even when the rows were placed under another
        // parent.
        PetsSkillGroupObject.SetActive(true);
    }

    /// <summary>
    /// Redraws from the combined list at CurrentIndex, using the egg layout or the pet layout. If
    /// CheckIsEgg reports ErrorData, the method returns after the old avatar is destroyed and the
    /// shared groups are reset.
    /// </summary>
    public void SetData()
    {
        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            GameObject.Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(true);
        PetsNormalGroupObject.SetActive(true);
        // Egg layout: skills, shadow and stars are hidden, and the price row is shown with an icon
        // that matches the currency.
        if (CheckIsEgg(CurrentIndex) == IsEggType.egg)
        {
            PetsSkillGroupObject.SetActive(false);
            UISprite PriceIcon = PriceObject.transform.FindChild("icon").GetComponent<UISprite>();

            PetShadow.SetActive(false);
            EggObject.SetActive(true);
            EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);

            DetailBackGround.SetActive(false);
            DetailLable.text = string.Empty;

            PriceObject.SetActive(true);
            PetSelectLable.effectColor = new Color(163f/255f,81f/255f,14f/255f);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
            PetSelectLable.text = string.Empty;

            PetNameLable.text = m_currentData.EggData.PetName;
            PetLevelSprite.gameObject.SetActive(false);
            PetNameLable.transform.localPosition = new Vector3(0, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);
            EggPriceLable.text = m_currentData.EggData.PetPrice.ToString();
            if (m_currentData.EggData.PriceType == PriceType.Coin)
            {
                PriceIcon.spriteName = "icon_jinbi";
            }
            else if (m_currentData.EggData.PriceType == PriceType.Diamond)
            {
                PriceIcon.spriteName = "icon_zuanshi";
            }
            else if (m_currentData.EggData.PriceType == PriceType.RMB)
            {
                PriceIcon.spriteName = "icon_renminbi";
            }

            PriceIcon.MakePixelPerfect();
            PriceIcon.transform.localScale *= 0.8f;
            // Places the currency icon left of the price by half the text width plus 10. For
            // example, "1200" with label x-scale 20 gives x = -(4*20/2+10) = -50.
            PriceIcon.transform.localPosition = new Vector3(-(EggPriceLable.text.Length * EggPriceLable.transform.localScale.x/2+10), PriceIcon.transform.localPosition.y, PriceIcon.transform.localPosition.z);


            for (int i = 0; i < Stars.Length; i++)
            {
                Stars[i].SetActive(false);
            }
            for (int i = 0; i < StarsBG.Length; i++)
            {
                StarsBG[i].SetActive(false);
            }

            if (m_currentData.EggData.MyType == EggType.NormalEgg)
            {
                EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = NormalEggTexture;
            }
            else
            {
                EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = GoldEggTexture;
            }
        }
        else if (CheckIsEgg(CurrentIndex) == IsEggType.pet)
        {
            PetShadow.SetActive(true);
            EggObject.SetActive(false);
            // Pet layout: the avatar is centred at x=0, the level sprite follows the name, and the
            // select button shows whether this pet is already in use.
            CommonTools.StarNum(m_currentData.PetData.Quality, Stars, StarsBG);
            PetAvatarObject = InstancePet(m_currentData.PetData, this.transform);
            PetAvatarObject.transform.localPosition = new Vector3(0, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            DetailBackGround.SetActive(false);
            DetailLable.text = string.Empty;
            DetailStatus = 0;
            PetNameLable.text = m_currentData.PetData.PetName;
            PetNameLable.transform.localPosition = new Vector3(-36, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);
            PetLevelSprite.gameObject.SetActive(true);
            PetLevelSprite.spriteName = ("icon_lv" + m_currentData.PetData.PetLevel.ToString());
            // Puts the level badge just right of the name. For example, a name at x=-36 with 3
            // characters and x-scale 30 places the badge at -36+45+15 = 24.
            PetLevelSprite.transform.localPosition = PetNameLable.transform.localPosition + new Vector3((PetNameLable.text.Length * PetNameLable.transform.localScale.x * 0.5f + 15), 0, 0);
            if (m_currentData.PetData.IsUsing)
            {
                PetSelectLable.text = "已选择";
                PetSelectLable.effectColor = new Color(19f / 255f, 108f / 255f, 141f / 255f);
                SelectButtonBackgroundSprite.spriteName = "btn_lanseanniu";
            }
            else
            {
                PetSelectLable.text = "选择";
                PetSelectLable.effectColor = new Color(163f / 255f, 81f / 255f, 14f / 255f);
                SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
            }

            PriceObject.SetActive(false);
            CreateSkillItems(null, m_currentData.PetData);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Egg-mode redraw from TheEggList at CurrentEggIndex. It hides PetGroupObject, which switches
    /// Update, BuyButton, GoBackButton and OnHelpButton into their egg behaviour.
    /// </summary>
    public void SetEggViewData()
    {
        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            GameObject.Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(false);
        PetsNormalGroupObject.SetActive(true);
        UISprite PriceIcon = PriceObject.transform.FindChild("icon").GetComponent<UISprite>();
        PetShadow.SetActive(false);
        EggObject.SetActive(true);
        // With PetGroupObject inactive and EggObject active, BuyButton treats the next press as an
        // egg purchase.
        PetGroupObject.SetActive(false);
        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);
        DetailBackGround.SetActive(false);
        DetailLable.text = string.Empty;

        PriceObject.SetActive(true);
        PetSelectLable.effectColor = new Color(163f / 255f, 81f / 255f, 14f / 255f);
        SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
        PetSelectLable.text = string.Empty;

        EggNameLable.text = m_currentEggData.PetName;
        PetLevelSprite.gameObject.SetActive(false);
        EggNameLable.transform.localPosition = new Vector3(0, EggNameLable.transform.localPosition.y, EggNameLable.transform.localPosition.z);
        EggPriceLable.text = m_currentEggData.PetPrice.ToString();
        if (m_currentEggData.PriceType == PriceType.Coin)
        {
            PriceIcon.spriteName = "icon_jinbi";
        }
        else if (m_currentEggData.PriceType == PriceType.Diamond)
        {
            PriceIcon.spriteName = "icon_zuanshi";
        }
        else if (m_currentEggData.PriceType == PriceType.RMB)
        {
            PriceIcon.spriteName = "icon_renminbi";
        }

        PriceIcon.MakePixelPerfect();
        PriceIcon.transform.localScale *= 0.8f;
        PriceIcon.transform.localPosition = new Vector3(-(EggPriceLable.text.Length * EggPriceLable.transform.localScale.x/2+10), PriceIcon.transform.localPosition.y, PriceIcon.transform.localPosition.z);


        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(false);
        }
        for (int i = 0; i < StarsBG.Length; i++)
        {
            StarsBG[i].SetActive(false);
        }

        // Only normal eggs get the normal texture and text. Every other egg type gets the golden
        // texture and text.
        if (m_currentEggData.MyType == EggType.NormalEgg)
        {
            EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = NormalEggTexture;
            EggDesLable.text = "砸普通彩蛋，可以获得1-3星宠物，或少量宠物精华";
        }
        else
        {
            EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = GoldEggTexture;
            EggDesLable.text = "砸极品彩蛋，可以获得3-5星宠物，或大量宠物精华";
        }
    }

    /// <summary>
    /// Pet-mode redraw from ThePetList at CurrentPetIndex. It also refreshes every grid icon's
    /// in-use flag, so it is the method to call after a pet's data changes.
    /// </summary>
    public void SetPetViewData()
    {
        int PetLevel = m_currentPetData.PetLevel;
        if (PetLevel < 10)
        {
            LeveUpButton.gameObject.SetActive(true);
            // Below level 10 the level-up button shows the cost of the next level from consts,
            // indexed by level minus one (level 1 reads entry 0). At level 10 the button is
            // hidden.
            LeveUpCreamCount.text = m_currentPetData.consts[PetLevel - 1];
        }
        else
        {
            LeveUpButton.gameObject.SetActive(false);
        }

        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            GameObject.Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(true);
        PetsNormalGroupObject.SetActive(true);
        PetShadow.SetActive(true);
        EggObject.SetActive(false);
        PetGroupObject.SetActive(true);
        CommonTools.StarNum(m_currentPetData.Quality, Stars, StarsBG);
        PetAvatarObject = InstancePet(m_currentPetData, this.transform);
        // In pet mode the avatar sits at x=-180, to the left, while egg mode and SetData centre it
        // at 0.
        PetAvatarObject.transform.localPosition = new Vector3(-180, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
        DetailBackGround.SetActive(false);
        DetailLable.text = string.Empty;
        DetailStatus = 0;
        PetNameLable.text = m_currentPetData.PetName;
        PetNameLable.transform.localPosition = new Vector3(PetNameLable.transform.localPosition.x, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);
        PetLevelSprite.gameObject.SetActive(true);
        PetLevelSprite.spriteName = ("icon_lv" + m_currentPetData.PetLevel.ToString());
        PetLevelSprite.transform.localPosition = PetNameLable.transform.localPosition + new Vector3((PetNameLable.text.Length * PetNameLable.transform.localScale.x * 0.5f + 15), 0, 0);
        // For the pet in use, the button changes to start the game but keeps its earlier colours.
        // For any other pet it reverts to the yellow choose style.
        if (m_currentPetData.IsUsing)
        {
            PetSelectLable.text = "开始游戏";
        }
        else
        {
            PetSelectLable.text = "选择";
            PetSelectLable.effectColor = new Color(163f / 255f, 81f / 255f, 14f / 255f);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
        }
        PriceObject.SetActive(false);
        CreateSkillItems(null, m_currentPetData);

        // Shows the in-use flag on each icon whose pet IsUsing and hides it on every other icon.
        for (int i = 0; i < ThePetList.Count; i++)
        {
            if (ThePetList[i].PetData.IsUsing)
            {
                ThePetList[i].IconObject.transform.FindChild("Flag").gameObject.SetActive(true);
            }
            else
            {
                ThePetList[i].IconObject.transform.FindChild("Flag").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects the pet with the same PetID and redraws. If no pet matches, GetIndexOfPetItems falls
    /// back to index 0.
    /// </summary>
    public void SetViewToTargetPet(PetData data)
    {
        CurrentPetIndex = GetIndexOfPetItems(data);
        SetPetViewData();
    }

    /// <summary>
    /// Builds the reveal panel for a newly obtained pet. The avatar, stars, name and skill rows go
    /// into GetAPetHideGroup, which stays hidden until GetAPetHideGroupOut shows it after the
    /// pop-in clip ends.
    /// </summary>
    public void SetGetAPetViewData(PetData data)
    {
        GetAPetHideGroup.SetActive(false);
        if (GetAPetAvatar != null)
        {
            GameObject.Destroy(GetAPetAvatar);
        }
        CommonTools.StarNum(data.Quality, GetNewPetStars, GetNewPetStarsBG);
        GetNewPetPetNameLable.text = data.PetName;
        GetNewPetLevelSprite.spriteName = "icon_lv1";
        GetNewPetLevelSprite.transform.localPosition = GetNewPetPetNameLable.transform.localPosition + new Vector3((GetNewPetPetNameLable.text.Length * GetNewPetPetNameLable.transform.localScale.x * 0.5f + 15), 0, 0);
        PetsSkillGroupObject.SetActive(true);
        // The avatar is created under the group object and then moved into the hidden group, so it
        // appears together with the rest of the panel.
        GetAPetAvatar = InstancePet(data, GetAPetGroupObject.transform);
        GetAPetAvatar.transform.parent = GetAPetHideGroup.transform;
        GetAPetAvatar.transform.localPosition = new Vector3(-180, GetAPetAvatar.transform.localPosition.y, GetAPetAvatar.transform.localPosition.z);
        PetsNormalGroupObject.SetActive(false);
        GetAPetGroupObject.SetActive(true);

        CreateSkillItems(GetAPetHideGroup.transform, data);

        // A value of 0 (set by the diamond branch of BuyButton) shows the golden reveal texture.
        // Any other value shows the normal one.
        if (m_lastTimeBuyEgg == 0)
        {
            GetPetTexture.mainTexture = GetGoldenEggTextur;
        }
        else
        {
            GetPetTexture.mainTexture = GetNormalEggTexture;
        }
        TheGetPetLight.SetActive(true);
        StartCoroutine(GetAPetHideGroupOut());
    }

    private IEnumerator GetAPetHideGroupOut()
    {
        AudioManager.Instance.Play(UIAudioTypes.GetPet);
        // Waits for the length of the "PopOuIn" clip on GetAPetAnimation, then reveals the group
        // and turns the light off.
        yield return new WaitForSeconds(GetAPetAnimation.animation.GetClip("PopOuIn").length);
        GetAPetHideGroup.SetActive(true);
        TheGetPetLight.SetActive(false);
    }

    /// <summary>
    /// Switches visibility only: the skill and normal groups are hidden and the get-a-pet group is
    /// shown.
    /// </summary>
    public void SetPetLevelUpViewData(PetData data)
    {
        PetsSkillGroupObject.SetActive(false);
        PetsNormalGroupObject.SetActive(false);
        GetAPetGroupObject.SetActive(true);
    }

    /// <summary>
    /// Reveals the level-up group and turns off the level-up light and animation.
    /// </summary>
    private void PetLevelUpHideGroupOut()
    {
        PetLevelUpHideGroup.SetActive(true);
        TheLevelUpLight.SetActive(false);
        PetLevelUpAnimation.SetActive(false);
    }

    /// <summary>
    /// 根据宠物ID查找PetItems中这个宠物的Index
    /// </summary>
    /// <param name="data">宠物数据</param>
    private int GetIndexOfPetItems(PetData data)
    {
        // Returns the position of the first entry with a matching PetID and skips null entries. If
        // nothing matches, it returns 0.
        int Index = 0;
        for (int i=0;i<ThePetList.Count;i++)
        {
            if (ThePetList[i] != null)
            {
                if (ThePetList[i].PetData.PetID == data.PetID)
                {
                    Index = i;
                    break;
                }
            }
        }
        return Index;
    }

    void CheckPetDataSynthesisButton()
    {
        // Leaves the reveal panel and shows the newly obtained pet in pet mode.
        SetViewToTargetPet(TheGetPetData);
    }

    void CheckPetDataButton()
    {
        // Acts only after an egg has produced a pet and only while isPetLevelUp is false.
        if (TheGetPetData != null && !isPetLevelUp)
        {
            SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet, false);
        }
    }

    void BuyEggAgain()
    {
        // Uses the last purchase flag as the egg index, so 0 reselects the first egg and 1 the
        // second in the sorted egg list.
        CurrentEggIndex = m_lastTimeBuyEgg;
        SetEggViewData();
    }

    void BuyButton()
    {
        // The egg branch runs while EggObject is active. It sends a purchase request and shows
        // BreakPanel, and the result arrives later through GetAPetEventHandle.
        if (EggObject.activeSelf)
        {
            if (m_currentEggData.PriceType == PriceType.Diamond)
            {
                // Pays from the diamond balance when it is large enough, sending the egg ID with
                // an empty second argument.
                if (m_currentEggData.PetPrice <= ObjectManager.MyPkgModel.Diamond)
                {
                    BreakPanel.SetActive(true);
                    m_lastTimeBuyEgg = 0;
                    ObjectManager.MyPkgModel.RqtBuyPetEgg(m_currentEggData.EggID.ToString(),string.Empty);
                }
                else
                {
                    // When diamonds are short, offers a real-money payment that uses the egg's RMB
                    // price and its mapped pay ID. Confirming sends the same request with "1" as
                    // the second argument.
                    SceneManager.RMBPayNotice("钻石不足", m_currentEggData.PetPrice_RMB.ToString(), ObjectManager.ConvertPayID[m_currentEggData.EggID].ToString(),new OKButton( () =>
                    {
                        BreakPanel.SetActive(true);
                        m_lastTimeBuyEgg = 0;

                        ObjectManager.MyPkgModel.RqtBuyPetEgg(m_currentEggData.EggID.ToString(), "1");
                    }));
                }
            }
            else if (m_currentEggData.PriceType == PriceType.Coin)
            {
                // Coins follow the same pattern but set the purchase flag to 1. A shortfall offers
                // a jump to the coin shop instead of a payment.
                if (m_currentEggData.PetPrice <= ObjectManager.MyPkgModel.Coin)
                {
                    BreakPanel.SetActive(true);
                    m_lastTimeBuyEgg = 1;
                    ObjectManager.MyPkgModel.RqtBuyPetEgg(m_currentEggData.EggID.ToString(),string.Empty);
                }
                else
                {
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(
                        ()=>
                        {
                            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
                        }), null, "金币不足\r\n\r\n是否购买？" , "购买金币");
                }
            }
        }
        else if(PetGroupObject.activeSelf)
        {
            // Pet mode: choosing an unused pet sends a request, and ChoosePetEvent redraws when it
            // returns. Pressing again on the pet in use goes to the Ready screen.
            if (!m_currentPetData.IsUsing)
            {
                ObjectManager.MyPkgModel.RqtChoosePet(m_currentPetData.PetID.ToString());
            }
            else
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
        }
    }

    /// <summary>
    /// Moves to the previous egg unless already at the first. The arrows are refreshed either way.
    /// </summary>
    private void SelectLeftItemButton()
    {
        if (CurrentEggIndex <= 0)
        {
        }
        else
        {
            CurrentEggIndex--;
            SetEggViewData();
        }
        ShowSelectButton();
    }

    private void SelectRightItemButton()
    {
        // Moves to the next egg unless already at the last. The arrows are refreshed either way.
        if (TheEggList.Count - 1 <= CurrentEggIndex)
        {
        }
        else
        {
            CurrentEggIndex++;
            SetEggViewData();
        }
        ShowSelectButton();
    }

    /// <summary>
    /// Set from outside through SetIsToReady. It makes Back and Help lead to the Ready screen and
    /// the egg shop, and each press of GoBackButton clears it.
    /// </summary>
    private bool m_isToReady;

    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }

    /// <summary>
    /// In pet mode, Back goes to the Ready screen when m_isToReady is set and otherwise pops the
    /// page stack. In egg mode it pops only when the stack has pages.
    /// </summary>
    private void GoBackButton()
    {
        if (PetGroupObject.activeSelf)
        {
            if (m_isToReady)
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
            else
            {
                SceneManager.Back();
            }

        }
        else
        {
            if (SceneManager.FromPageStack != null && SceneManager.FromPageStack.Count > 0)
            {
                SceneManager.Back();
            }
        }
        m_isToReady = false;
    }

    void OnHelpButton()
    {
        // The checks run in priority order: m_isToReady, then pet mode, then egg mode (which opens
        // pet mode if the player owns pets, otherwise shows a toast), and finally help.
        if(m_isToReady)
        {
            SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
        }
        else if (PetGroupObject.activeSelf)
        {
            SceneManager.UIChangeToHelp(HelpType.Pet, false, ShopPetStatus.Pet);
        }
        else if(EggObject.activeSelf)
        {
            if (ObjectManager.MyPkgModel.PetList.Count > 0)
            {
                SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet, false);
            }
            else
            {
                SceneManager.ShowToast(string.Empty, "您还没有宠物，请购买");
            }
        }
        else
        {
            SceneManager.UIChangeToHelp(HelpType.Pet, false, ShopPetStatus.Egg);
        }
    }

    #region Events

    /// <summary>
    /// Redraws pet mode after a choose request succeeds, unless there are no pets.
    /// </summary>
    private void ChoosePetEvent(NotifyArgs e)
    {
        if (m_currentPetData != null)
        {
            SetPetViewData();
        }
    }

    private void PetListChange(NotifyArgs e)
    {
        // Assumes the newly obtained pet is the last entry of the model's PetList; the lists are
        // then sorted again, so CurrentPetIndex is looked up again for the same pet, while
        // CurrentIndex may point at a different item afterwards.
        PetData currentPet = m_currentPetData;
        CreateAPetItem(ObjectManager.MyPkgModel.PetList[ObjectManager.MyPkgModel.PetList.Count - 1]);
        SortListByID();
        if (currentPet != null)
        {
            CurrentPetIndex = GetIndexOfPetItems(currentPet);
        }
    }

    /// <summary>
    /// Applies a confirmed level-up to the pet selected now. It deducts the cost of the current
    /// level, then increments the level. For example, at level 3 it parses consts[2], deducts that
    /// much cream and sets the level to 4.
    /// </summary>
    private void PetLevelUpEventHandle(NotifyArgs e)
    {
        int petLevel = m_currentPetData.PetLevel;
        int yuanbaoNeed = Int32.Parse(m_currentPetData.consts[petLevel-1]);
        ObjectManager.MyPkgModel.DelCream(yuanbaoNeed);
        m_currentPetData.PetLevel++;
        // Switching the effect off and on again restarts it even if it is still active from an
        // earlier level-up.
        LeveUpEffect.SetActive(false);
        LeveUpEffect.SetActive(true);
        if (m_currentPetData.IsUsing)
        {
            // Re-sends the choose command for the pet in use, with its new level.
            new ChoosePetCommand().Execute(m_currentPetData.PetID.ToString());
        }

        SetPetViewData();
    }

    /// <summary>
    /// Runs the egg-break sequence as a coroutine so the animation timing does not block the event
    /// dispatch.
    /// </summary>
    private void GetAPetEventHandle(NotifyArgs e)
    {
        StartCoroutine(GetPet(e));
    }

    IEnumerator GetPet(NotifyArgs e)
    {
        // Timeline: at 0s the break animation and pet animation start, at 1s the pet animation
        // stops, at 1.5s the reveal panel is built, and at 2s the break animation and BreakPanel
        // are hidden.
        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(true);
        GetPetAnimation.SetActive(true);
        yield return new WaitForSeconds(1);
        GetPetAnimation.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // The event arguments must be GetAPetEventArgs. Any other type makes the cast yield null.
        GetAPetEventArgs arg = e as GetAPetEventArgs;
        TheGetPetData = arg.ThePetData;
        SetGetAPetViewData(arg.ThePetData);
        yield return new WaitForSeconds(0.5f);
        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);

        isPetLevelUp = false;
        BreakPanel.SetActive(false);
    }

    #endregion
    
    /// <summary>
    /// 生成对应宠物数据的宠物实图
    /// </summary>
    /// <param name="data">宠物数据</param>
    /// <param name="parent">父节点</param>
    private GameObject InstancePet(PetData data, Transform parent)
    {
        // A PetID of 0 gives no avatar. Callers that set the position right after this call
        // therefore need a non-zero PetID.
        if (data.PetID == 0)
        {
            return null;
        }
        else
        {
            IMyRender myRender = ModelFactory.GetPetModelByData(data);
            GameObject PetAvatar = PetViewFactory.Instance.CreatPet(myRender);
            CommonTools.ChangeGameObjectAndItsChildLayer(PetAvatar, "UI");
            PetAvatar.transform.parent = parent;
            PetAvatar.transform.localPosition = new Vector3(0, -620, 20);

            //根据宠物的质量设定不同的缩放比
            Vector3 scaled = PetViewFactory.Instance.ScalePetByQuality(data);

            // Multiplies the quality-based scale by 15 on x and y and keeps z at 1. For example, a
            // scale of (1.2, 1.2) gives (18, 18, 1).
            PetAvatar.transform.localScale = new Vector3(15 * scaled.x, 15 * scaled.y, 1);

            PetAvatar.transform.localEulerAngles = new Vector3(0, 0, 0);
            return PetAvatar;
        }
    }

    /// <summary>
    /// 将各列表根据ID进行冒泡排序
    /// </summary>
    void SortListByID()
    {
        // Bubble sorts each list into descending ID order. Each pass carries the largest remaining
        // ID to position i. In the combined list, egg IDs and pet IDs are compared on one scale.
        // For example, [3, 5, 1] becomes [5, 3, 1].
        for (int i = 0; i < TheItemList.Count; i++)
        {
            for (int j = TheItemList.Count - 1; j > i; j--)
            {
                int idj;
                if (TheItemList[j].IsEgg)
                {
                    idj = TheItemList[j].EggData.EggID;
                }
                else
                {
                    idj = TheItemList[j].PetData.PetID;
                }
                
                int idjj;
                if (TheItemList[j - 1].IsEgg)
                {
                    idjj = TheItemList[j-1].EggData.EggID;
                }
                else
                {
                    idjj = TheItemList[j-1].PetData.PetID;
                }
                
                // A swap happens only when the later ID is strictly greater, so items with equal
                // IDs keep their relative order.
                if (idj > idjj)
                {
                    PetModelItem temp = TheItemList[j];
                    TheItemList[j] = TheItemList[j - 1];
                    TheItemList[j - 1] = temp;
                }
            }
        }

        // The pet list gets the same descending PetID sort, which moves its grid icon records but
        // not the icon objects themselves.
        for (int i = 0; i < ThePetList.Count; i++)
        {
            for (int j = ThePetList.Count - 1; j > i; j--)
            {
                if (ThePetList[j].PetData.PetID > ThePetList[j - 1].PetData.PetID)
                {
                    PetItemData temp = ThePetList[j];
                    ThePetList[j] = ThePetList[j - 1];
                    ThePetList[j - 1] = temp;
                }
            }
        }

        for (int i = 0; i < TheEggList.Count; i++)
        {
            for (int j = TheEggList.Count - 1; j > i; j--)
            {
                if (TheEggList[j].EggID > TheEggList[j - 1].EggID)
                {
                    PetEggData temp = TheEggList[j];
                    TheEggList[j] = TheEggList[j - 1];
                    TheEggList[j - 1] = temp;
                }
            }
        }
    }

    /// <summary>
    /// 检查数据是是蛋还是宠物实体，ErrorData说明有错
    /// </summary>
    IsEggType CheckIsEgg(int index)
    {
        // Returns ErrorData for an empty list or an index out of range, and otherwise reports
        // whether the item at that index is an egg or a pet.
        if (TheItemList.Count > 0)
        {
            if (index < TheItemList.Count && index>=0)
            {
                if (TheItemList[index].IsEgg) 
                {
                    return IsEggType.egg;
                }
                else
                {
                    return IsEggType.pet;
                }
            }
            else
            {
                return IsEggType.ErrorData;
            }
        }
        else
        {
            return IsEggType.ErrorData;
        }
    }

    /// <summary>
    /// Plays the egg-break sound and hides BreakPanel 1.5s later.
    /// </summary>
    private void BuyAndUseItemEvent(NotifyArgs e)
    {
        AudioManager.Instance.Play(UIAudioTypes.EggBreak);
        StartCoroutine(SetBreak());
    }

    private IEnumerator SetBreak()
    {
        yield return new WaitForSeconds(1.5f);
        BreakPanel.SetActive(false);
        
    }

    /// <summary>
    /// Links the model's PetList changes and four notify events to this view. OnEnable calls it
    /// once.
    /// </summary>
    void RigistEventHandllers()
    {
        BindModel(ObjectManager.MyPkgModel, "PetList", PetListChange);
        AddEventHandler(NotifyEventTypes.EventUsePet.ToString(), ChoosePetEvent);
        AddEventHandler(NotifyEventTypes.ActionGetAPet.ToString(), GetAPetEventHandle);
        AddEventHandler(NotifyEventTypes.ActionPetLevelUp.ToString(), PetLevelUpEventHandle);
        AddEventHandler(NotifyEventTypes.ActionUseDragonFly.ToString(), BuyAndUseItemEvent);
    }

    void PetLeveUp()
    {
        int petLevel = m_currentPetData.PetLevel;
        int yuanbaoNeed = Int32.Parse(m_currentPetData.consts[petLevel-1]);
        // Checks the cream balance against the next level's cost and sends the request with a
        // loading notice. The cream is deducted and the level raised only in
        // PetLevelUpEventHandle. A shortfall offers a jump to the cream shop instead.
        if (yuanbaoNeed <= ObjectManager.MyPkgModel.Cream)
        {
            SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
            new PetLevelUpCommand().Execute(m_currentPetData.PetID.ToString());
        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(
                ()=>
                {
                    SceneManager.UIChangeTo(UIStatus.MainView,UIMainSubStatus.CreamShop,UIGameOverSubStatus.Countting);
                }), null, "宠物精华不足\r\n\r\n是否购买？", "购买精华");
        }
    }

    /// <summary>
    /// Leaves the level-up effect inactive, so it does not show on the next enable until
    /// PetLevelUpEventHandle starts it again.
    /// </summary>
    void OnDisable()
    {
        LeveUpEffect.SetActive(false);
    }

    /// <summary>
    /// Arms the swipe that Update handles on the next press and release.
    /// </summary>
    public void EggClick()
    {
        CanMove = true;
    }
}
