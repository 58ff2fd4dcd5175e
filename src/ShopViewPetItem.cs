/*
 * Shows one shop row as either a pet egg for sale or an owned pet, chosen by IsEgg. Egg rows show
 * the price, a coin or diamond icon and a buy button. Pet rows show the icon, quality frame, level
 * and a selected flag, and register as the ShopView's chosen item when the pet is in use. Buying
 * checks the matching balance before requesting the egg, and selecting sends RqtChoosePet. Each
 * EventUsePet event redraws pet rows, and MyButton toggles the detail text.
 */
using UnityEngine;

public class ShopViewPetItem : View
{

    #region fields
    public GameObject HideGroup;
    public GameObject LevelGroup;
    public GameObject PriceItem;
    public UILabel PriceLable;

    public UISprite SelectButtonBackGround;
    public UISprite SelectFlag;
    public UIButton SelectFlagButton;
    public UILabel ItemNameLable;
    public UILabel PetLevelLable;
    public UISprite Avatar;
    public UISprite AvatarBackGround;
    public UILabel TweenLable;
    public UIButton TweenButtonBuy;
    public PetData MyData;
    public PetEggData MyEggData;

    public UISprite ArrowFlag;

    private bool m_isDown;

    public bool IsEgg;
    private bool hasRigist;
    public UISprite CostIcon;
    #endregion

    #region public methods

    public void SetData()
    {
        // Egg mode reads only MyEggData and pet mode only MyData, so IsEgg must match the data
        // that was set.
        if (this.IsEgg)
        {
            this.SelectFlag.gameObject.SetActive(false);
            this.PriceLable.text = this.MyEggData.PetPrice.ToString();
            this.ItemNameLable.text = this.MyEggData.PetName;
            this.TweenLable.text = this.MyEggData.PetDetail;
            this.PetLevelLable.text = string.Empty;
            this.TweenButtonBuy.gameObject.SetActive(true);
            this.LevelGroup.SetActive(false);
            this.Avatar.gameObject.SetActive(false);
            if (this.MyEggData.PriceType == PriceType.Diamond)
            {
                this.CostIcon.spriteName = "icon_diamond";
            }
            else
            {
                this.CostIcon.spriteName = "icon_coin";
            }

            // Only these two egg IDs set a background; any other ID keeps whatever sprite it had.
            if (this.MyEggData.EggID == 5001002)
            {
                this.AvatarBackGround.spriteName = "icon_gjd_props";
            }
            else if (this.MyEggData.EggID == 5001001)
            {
                this.AvatarBackGround.spriteName = "icon_ptd_props";
            }
            this.AvatarBackGround.MakePixelPerfect();
            this.CostIcon.MakePixelPerfect();
            // The cost icon goes to native size and then to 60%.
            this.CostIcon.transform.localScale *= 0.6F;
            this.PriceItem.SetActive(true);
            this.SelectButtonBackGround.transform.parent.gameObject.SetActive(false);
        }
        else
        {

            this.Avatar.spriteName = this.MyData.IconName;
            this.Avatar.MakePixelPerfect();
            // The frame sprite is the prefix plus the quality number, so quality 3 gives
            // icon_cwdk3.
            this.AvatarBackGround.spriteName = "icon_cwdk" + this.MyData.Quality.ToString();
            this.AvatarBackGround.MakePixelPerfect();
            this.ItemNameLable.text = this.MyData.PetName.ToString();
            this.PetLevelLable.text = "Lv" + this.MyData.PetLevel.ToString();
            this.TweenLable.text = this.MyData.PetDetail;
            this.TweenButtonBuy.gameObject.SetActive(false);
            this.LevelGroup.SetActive(true);
            this.SelectButtonBackGround.transform.parent.gameObject.SetActive(true);
            this.PriceItem.SetActive(false);

            if (this.MyData.IsUsing)
            {
                this.SelectFlag.gameObject.SetActive(true);
                this.SelectFlag.spriteName = "icon_yxz";
                // Requires a ShopView on the transform exactly four levels up; this row then
                // becomes its ChooseedPetItem.
                this.transform.parent.parent.parent.parent.GetComponent<ShopView>().ChooseedPetItem = this.gameObject;
            }
            else
            {
                // Rows whose pet is not in use hide the flag when redrawn.
                this.SelectFlag.gameObject.SetActive(false);
            }
        }
    }

    #endregion

    #region private methods
    private void OnEnable()
    {
        // Only rows with MyData are redrawn on enable; egg rows depend on an explicit SetData
        // call.
        if (this.MyData != null)
        {
            this.SetData();
        }

        if (!this.hasRigist)
        {
            this.RegistEventHandle();
            this.hasRigist = true;
        }
    }

    private void MySelectButton()
    {
        if(this.MyData != null)
        {
            ObjectManager.MyPkgModel.RqtChoosePet(this.MyData.PetID.ToString());
        }
    }

    private void MyBuyButton()
    {
        // A coin shortage shows a one-button notice. A diamond shortage offers the diamond shop,
        // and DontGoToShop shows a tip on refusal. A price type that is neither does nothing.
        if (this.MyEggData.PriceType == PriceType.Coin)
        {
            if (ObjectManager.MyPkgModel.CheckCoins(this.MyEggData.PetPrice))
            {
                ObjectManager.MyPkgModel.RqtBuyPetEgg(this.MyEggData.EggID.ToString());
            }
            else
            {
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice,CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent));
            }
        }
        else if (this.MyEggData.PriceType == PriceType.Diamond)
        {
            if (ObjectManager.MyPkgModel.CheckDiamond(this.MyEggData.PetPrice))
            {
                ObjectManager.MyPkgModel.RqtBuyPetEgg(this.MyEggData.EggID.ToString());
            }
            else
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm,
                                        this.GoToShop,
                                        this.DontGoToShop,
                                        CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughDiamondContent));
            }
        }
    }

    private void GoToShop()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.Countting);
    }

    private void DontGoToShop()
    {
        SceneManager.UITip(CommonTools.LanguageEnumToContentString(LanguageType.HowToGetDiamond));
    }

    private void ChoosePetEvent(NotifyArgs e)
    {
        // Egg rows have no MyData and ignore this event.
        if (this.MyData != null)
        {
            this.SetData();
        }
    }

    private void RegistEventHandle()
    {
        this.AddEventHandler(NotifyEventTypes.EventUsePet.ToString(), this.ChoosePetEvent);
    }

    private void MyButton()
    {
        // m_isDown starts false, so the first press shows the detail and sets the arrow to btn_up;
        // the next press hides it again.
        if (this.m_isDown)
        {
            this.TweenLable.gameObject.SetActive(false);
            this.m_isDown = false;
            this.ArrowFlag.spriteName = "btn_down";
        }
        else
        {
            this.TweenLable.gameObject.SetActive(true);
            this.m_isDown = true;
            this.ArrowFlag.spriteName = "btn_up";
        }
    }
    #endregion
}
