/*
 * Drives the avatar selection screen: the player steps through the package model's avatar list by
 * swipe or arrow buttons, and one instantiated model is shown at a time with its name, price or
 * select state, skills and score bonus, while idle clips play at random. SetData rebuilds
 * everything for CurrentAvatarIndex. MyBuyButton routes to select, start, a level gate, or a coin
 * or diamond purchase, and the use-avatar and buy-item events both lead back into SetData, so the
 * screen picks up the new owned and using flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class AvatarmodelView : View
{
    public UILabel AvatarName;
    public UILabel AvatarDetailLable;
    public GameObject ArrowsGroup;
    public GameObject PriceGroup;
    public GameObject SelectGroup;
    public GameObject SkillDetailModel;
    public GameObject DetailBackGround;
    public UISprite SelectButtonBackgroundSprite;
    public GameObject Skill1;
    public GameObject skill2;
    public GameObject ScoreAdd;
    public GameObject LeftSelectButton;
    public GameObject RightSelectButton;

    /// <summary>
    /// Taken from ObjectManager.MyPkgModel.AvatarList on the first enable after net data loads and
    /// null until then; CurrentData, SetData and the arrow refresh all index into it.
    /// </summary>
    private List<AvatarData> TheAvatarList; 
    private GameObject CurrenAvatar; 
    /// <summary>
    /// The model's child named Avatar, which carries the Animation; set by InstanceAvatar and used
    /// for every clip played on this screen.
    /// </summary>
    private Transform CrtAvatarTrf;
    private bool m_hasRigist=false;
    private bool m_hasInitShopData=false;
    private int CurrentAvatarIndex=0;
    /// <summary>
    /// Indexes the list directly, so it needs a non-null list and an index in range; callers keep
    /// CurrentAvatarIndex valid through CheckAvalable.
    /// </summary>
    public AvatarData CurrentData
    {
        get 
        {
           return TheAvatarList[CurrentAvatarIndex];
        }
    }

    private float m_mouseStartX;

    /// <summary>
    /// Handlers are added only once across enables, and the list is captured once, but SetData runs
    /// on every enable after net data has loaded, so the shown avatar reflects current data.
    /// </summary>
    private void OnEnable()
    {
        if(m_hasRigist==false)
        {
            RigistEventHandllers();
            m_hasRigist=true;
        }
        
        if(Service.HasLoadNetData)
        {
            if(m_hasInitShopData==false)
            {
                TheAvatarList = ObjectManager.MyPkgModel.AvatarList;
                m_hasInitShopData=true;
            }
            SetData();
        }

        // Runs even when net data is not loaded, once TheAvatarList has been set.
        if (TheAvatarList != null)
        {
            ShowSelectButton();
        }
    }

    private bool m_isToReady;
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_mouseStartX = Input.mousePosition.x;
        }

        if (Input.GetMouseButton(0))
        {
        }

        // A release more than 150 pixels right of the press steps to the previous avatar and more
        // than 150 pixels left steps to the next; shorter drags change nothing.
        if (Input.GetMouseButtonUp(0))
        {
         
            // show model's end position 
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
            // After any release the model's x is reset to 0, with its y and z kept.
            if (CurrenAvatar != null)
            {
                CurrenAvatar.transform.localPosition = new Vector3(
                    0,
                    CurrenAvatar.transform.localPosition.y,
                    CurrenAvatar.transform.localPosition.z);
            }
        }

        // 待机动画
        if (CurrenAvatar != null && !CrtAvatarTrf.animation.isPlaying)
        {
            // Range with int bounds excludes the maximum, so randomn is 0 to 9 and each value has
            // a one-in-ten chance; a new clip is chosen only once the current one has stopped.
            int randomn = UnityEngine.Random.Range(0, 10);

            // For this avatar ID the odds are Show 3 in 10 (1 to 3), Stand3 1 in 10 (4), Stand2 2
            // in 10 (5 and 6) and Stand1 4 in 10 (0 and 7 to 9).
            if (CurrentData.AvatarID == 4001001 )
            {
                switch (randomn)
                {
                    case 1:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 2:
                            CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 3:
                         CrtAvatarTrf.animation.Play("Show");
                         break;
                    case 4:
                         CrtAvatarTrf.animation.Play("Stand3");
                         break;
                    case 5:
                         CrtAvatarTrf.animation.Play("Stand2");
                         break;
                    case 6:
                        CrtAvatarTrf.animation.Play("Stand2");
                        break;
                    default:
                        CrtAvatarTrf.animation.Play("Stand1");
                        break;
                }

            }
            else
            {
                // Every other avatar gets Show 2 in 10 (1 and 2), Stand2 2 in 10 (3 and 4) and
                // Stand1 6 in 10; Stand3 is never picked here.
                switch (randomn)
                {
                    case 1:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 2:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 3:
                        CrtAvatarTrf.animation.Play("Stand2");
                        break;
                    case 4:
                        CrtAvatarTrf.animation.Play("Stand2");
                        break;
                    default:
                        CrtAvatarTrf.animation.Play("Stand1");
                        break;
                }


            }


        }
    }

    /// <summary>
    /// Shows up to two skill labels, ignoring entries whose SkillID is 0; one skill is placed at x
    /// -60, two are placed at -204 and 87, and zero or more than two non-zero skills leave both
    /// hidden.
    /// </summary>
    void ShowSkillItems(List<AbilitySkillData> skills)
    {
        IEnumerable<AbilitySkillData> datas = skills.Where(q => q.SkillID != 0);

        Skill1.SetActive(false);
        skill2.SetActive(false);

        if (datas.Count() == 1)
        {
            Skill1.SetActive(true);
            skill2.SetActive(false);
            
            Skill1.GetComponentInChildren<UILabel>().text = datas.ToArray()[0].SkillName;
            Skill1.transform.localPosition = new Vector3(-60, -875, 0);

        }
        else if (datas.Count() == 2)
        {
            Skill1.SetActive(true);
            skill2.SetActive(true);

            Skill1.GetComponentInChildren<UILabel>().text = datas.ToArray()[0].SkillName;
            skill2.GetComponentInChildren<UILabel>().text = datas.ToArray()[1].SkillName;

            Skill1.transform.localPosition = new Vector3(-204, -875, 0);
            skill2.transform.localPosition = new Vector3(87, -875, 0);
        }
    }

    /// <summary>
    /// Rebuilds the whole view for CurrentAvatarIndex; runs on enable, after each step left or
    /// right, and after the use and buy events.
    /// </summary>
    public void SetData()
    {
        if (CurrenAvatar != null)
        {
            // The previous model is destroyed first so models do not pile up under the view as the
            // player browses.
            Destroy(CurrenAvatar);
        }
  
        // CheckAvalable returns false for an empty list or an index outside it; nothing more is
        // shown then.
        if (CheckAvalable(CurrentAvatarIndex))
        {
            // InstanceAvatar returns null for ID 0 or when the factory gives no model, which
            // leaves CurrenAvatar null and skips the clip at the end.
            CurrenAvatar = InstanceAvatar(CurrentData.AvatarID);

            AvatarName.text = CurrentData.Name;
            AvatarDetailLable.text = CurrentData.AvatarDetail;
        }
        else
        {
            return;
        }

        //切换时关闭技能详情
        AvatarDetailLable.gameObject.SetActive(false);
        DetailBackGround.SetActive(false);

        //价格显示
        if (CurrentData.IsOwn )
        {   
            //已拥有的价格显示为空
            PriceGroup.SetActive(false);
            // An owned avatar hides the price and shows the select button, whose label depends on
            // whether this avatar is the one in use; only the not-in-use branch also resets the
            // label's outline colour and the button sprite.
            SelectGroup.SetActive(true);
            if(CurrentData.IsUsing)
            {
                //如果正在使用，显示开始游戏
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "开始游戏";
            }
            else
            {
                //如果未在使用，显示选择
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "选择";
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(163f / 255f, 81f / 255f, 14f / 255f);
                SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";

            }
        }
        else
        {
            PriceGroup.SetActive(true);
            // Pay type 3 shows the coin icon and type 1 the diamond icon, matching the Coin and
            // Diamond checks in MyBuyButton; any other type leaves the icon as it was.
            if (CurrentData.AvatarPayType == 3)
            {
                PriceGroup.GetComponentInChildren<UISprite>().spriteName = "icon_jinbi";
            }
            else if (CurrentData.AvatarPayType == 1)
            {
                PriceGroup.GetComponentInChildren<UISprite>().spriteName = "icon_zuanshi";
            }
            else
            {
            }
            SelectGroup.SetActive(false);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
          
            SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(163f / 255f, 81f / 255f, 14f / 255f);
            PriceGroup.transform.FindChild("lable").GetComponent<UILabel>().text = CurrentData.AvatarPrice.ToString();
          
        }

        ShowSkillItems(CurrentData.Skills);

        ShowScoreAdd(CurrentData.ScoreAdd);
      
        // CrtAvatarTrf is only set when a model was instantiated, so the clip is played only when
        // a model was made this time.
        if (CurrenAvatar != null)
        {
            CrtAvatarTrf.animation.Play("Show");
        }
    }

    /// <summary>
    /// Hides the bonus badge for zero or negative values; otherwise shows the fraction as a
    /// percent, so 0.15 shows as +15%.
    /// </summary>
    void ShowScoreAdd(float p)
    {
        if (p <= 0)
        {
            ScoreAdd.SetActive(false);
        }
        else
        {
            ScoreAdd.SetActive(true);
            ScoreAdd.GetComponentInChildren<UILabel>().text = "+" + p * 100 + "%";
        }
    }

    /// <summary>
    /// Takes the avatar ID passed from SetData; an ID of 0 makes no model and returns null.
    /// </summary>
    GameObject InstanceAvatar(int index)
    {
        if(index == 0)
        {
            return null;
        }

        GameObject avatar = null;
        avatar = AvatarFactory.Instance.GetAvatarByID(index);
        
        if (avatar != null)
        {
            // The child named Avatar must exist and carry an Animation, since every clip on this
            // screen is played through it.
            CrtAvatarTrf = avatar.transform.FindChild("Avatar");

            CommonTools.ChangeGameObjectAndItsChildLayer(avatar, "UI");
            avatar.transform.parent = transform;
            avatar.transform.localPosition = new Vector3(0, -810, 50);
            avatar.transform.localScale = new Vector3(21f, 21, 1);

            // SetData plays Show right after this returns, and Animation.Play by default stops
            // other clips on the same layer, so Stand3 is replaced at once on that path.
            CrtAvatarTrf.animation.Play("Stand3");
        }

        return avatar;
    }

    /// <summary>
    /// True for any index inside the list; with an empty list it returns false for every index.
    /// </summary>
    private bool CheckAvalable(int index)
    {
        if (TheAvatarList.Count > 0)
        {
            if (index < TheAvatarList.Count && index >= 0)
            {
                return true;
            }

            return false;
        }

        return false;
    }

    private void SelectLeftItemButton()
    {
        // Steps back only if the new index is inside the list; the arrows are refreshed either
        // way.
        if (CheckAvalable(CurrentAvatarIndex - 1))
        {
            CurrentAvatarIndex--;
            SetData();
        }

        ShowSelectButton();
    }

    /// <summary>
    /// Hides the left arrow at the first avatar and the right arrow at the last, so with a single
    /// avatar both are hidden; with an empty list Count - 1 is -1, and the right arrow stays shown.
    /// </summary>
    private void ShowSelectButton()
    {
        if (CurrentAvatarIndex == 0)
        {
            LeftSelectButton.SetActive(false);
        }
        else
        {
            LeftSelectButton.SetActive(true);
        }

        if (CurrentAvatarIndex == TheAvatarList.Count - 1)
        {
            RightSelectButton.SetActive(false);
        }
        else
        {
            RightSelectButton.SetActive(true);
        }
    }

    private void SelectRightItemButton()
    {
        if (CheckAvalable(CurrentAvatarIndex + 1))
        {
            CurrentAvatarIndex++;
            SetData();
        }

        ShowSelectButton();
    }

    /// <summary>
    /// Owned avatars either get a select request or, when already in use, open the main ready
    /// screen. Otherwise the level requirement is checked first, then the price is compared with
    /// coins for pay type 3 or diamonds for pay type 1; other pay types do nothing.
    /// </summary>
    private void MyBuyButton()
    {

        ////----进入游戏
        if (CurrentData.IsOwn)
        {   //已购买
            if (!CurrentData.IsUsing)
            {
                ObjectManager.MyPkgModel.RqtSelectAvatar(CurrentData.AvatarID.ToString());
            }
            else
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
        }
        else
        {
            //需要解锁
            if (CurrentData.NeedLevel > ObjectManager.MyPkgModel.Level)
            {
                // The message's {0} is replaced with the required level, and the purchase stops
                // here.
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.BuyItemNeed_Level).Replace("{0}", CurrentData.NeedLevel.ToString()));

                return;
            }

            if (CurrentData.AvatarPayType == 3)
            {   // isJinbi
                if (CurrentData.AvatarPrice > ObjectManager.MyPkgModel.Coin)
                {
                    // Too few coins opens a two-button notice whose OK action goes to the coin
                    // shop; no buy request is sent.
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() =>
                    {
                        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
                    }), null, "金币不足\r\n\r\n是否购买？", "购买金币");
                }
                else
                {
                    ObjectManager.MyPkgModel.RqtBuyItem(CurrentData.AvatarID.ToString(), string.Empty);
                }

            }
            else if (CurrentData.AvatarPayType == 1)
            {
                if (CurrentData.AvatarPrice > ObjectManager.MyPkgModel.Diamond)
                {

                    // Too few diamonds opens a payment notice with the RMB price and the pay ID
                    // mapped from this AvatarID; only its OK callback sends the buy request, with
                    // "1" as the second argument instead of the empty string used for a direct
                    // buy.
                    SceneManager.RMBPayNotice("钻石不足", CurrentData.AvatarPrice_RMB.ToString(),ObjectManager.ConvertPayID[CurrentData.AvatarID].ToString(),new OKButton(()=>{
                        ObjectManager.MyPkgModel.RqtBuyItem(CurrentData.AvatarID.ToString(), "1");

                    }));
                   
                }
                else
                {
                    ObjectManager.MyPkgModel.RqtBuyItem(CurrentData.AvatarID.ToString(), string.Empty);
                }
            }
        }
    }

    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }

    private void GoBackButton()
    {
        SceneManager.Back();
        m_isToReady = false;
    }

    void OnHelpButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Egg, false);
    }

    #region 消息响应
    /// <summary>
    /// Both the use and buy events land here, so the view is rebuilt from the updated data, then
    /// the Selected clip replaces the Show clip that SetData started.
    /// </summary>
    void UseAvatarEvent(NotifyArgs e)
    {
        SetData();

        CrtAvatarTrf.animation.Play("Selected");
    }
    #endregion

    #region 订阅事件
    void RigistEventHandllers()
    {
        AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
        AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), UseAvatarEvent);
    }
    #endregion
}
