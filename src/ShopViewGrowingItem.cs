/*
 * Shows one upgradable skill in the shop. SetData copies name, detail, price, avatar and level
 * from MyData. It hides the buy button and price once the skill is at or above maxLevel. Buying
 * sends an upgrade request when coins suffice, otherwise it asks whether to open the coin shop.
 * Each ActionSkillUpgrade event, registered on first enable, redraws the row.
 */
using UnityEngine;

public class ShopViewGrowingItem : View
{
    #region fields
    public GameObject HideGroup;
    public GameObject PriceItem;
    public UISprite CostIcon;
    public UILabel PriceLable;
    public UISprite FullFlag;

    public UILabel ItemNameLable;
    public UISprite Avatar;
    public UILabel TweenLable;
    public UIButton TweenButtonBuy;

    public UILabel Level;
    public SkillData MyData;

    public UISprite ArrowFlag;

    private bool hasRigist;
    #endregion

    #region public methods
    public void SetData()
    {
        this.ItemNameLable.text = this.MyData.SkillName;
        this.TweenLable.text = this.MyData.SkillDetail;
        this.PriceLable.text = this.MyData.LevelUpPrice.ToString();
        this.Avatar.spriteName = this.MyData.AvatarName;
        // The cost icon is set to its native size, then scaled to 30%.
        this.CostIcon.MakePixelPerfect();
        this.CostIcon.transform.localScale *= 0.3F;
        this.Level.text = "LV" + this.MyData.CurrentLevel.ToString();

        // A level above maxLevel is treated the same as the maximum.
        if (this.MyData.CurrentLevel >= this.MyData.maxLevel)
        {
            this.TweenButtonBuy.gameObject.SetActive(false);
            this.PriceItem.SetActive(false);
        }
        else
        {
            this.TweenButtonBuy.gameObject.SetActive(true);
            this.PriceItem.SetActive(true);
        }
    }

    #endregion

    #region private methods
    private void OnEnable()
    {
        if (!this.hasRigist)
        {
            this.RegistEventHandle();
            this.hasRigist = true;
        }
    }

    private void MyBuyButton()
    {
        if(ObjectManager.MyPkgModel.CheckCoins(this.MyData.LevelUpPrice))
        {
            // Passes the current level along with the skill ID.
            ObjectManager.MyPkgModel.RqtUpgradeSkill(this.MyData.SkillID.ToString(), this.MyData.CurrentLevel);
        }
        else
        {
            // Only the confirm button gets an action, which opens the coin shop.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, 
                                () =>{
                                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
                                },
                                null,
                                "金币不足" + "\r\n\r\n" + "是否购买？", 
                                "购买金币");
        }

    }

    private void SkillUpgradeEvent(NotifyArgs e)
    {
        this.SetData();
    }

    private void RegistEventHandle()
    {
        this.AddEventHandler(NotifyEventTypes.ActionSkillUpgrade.ToString(), this.SkillUpgradeEvent);
    }

    private void MyButton()
    {

    }

    #endregion
}
