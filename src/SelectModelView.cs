/*
 * Backs a selection screen with three labels and a set of buttons. Each label shows an ad text
 * picked at random for its category, and the buttons send the player into the matching shop tab,
 * back, or to the main view's ready state. On each enable the labels are refilled from the ad
 * config table, but only once network data has loaded and the package model exists.
 */
using UnityEngine;
using System.Collections.Generic;
internal class PetModelItem
{
    public PetData PetData;
    public PetEggData EggData;
    public bool IsEgg = false;
}

public class PetItemData
{
    public GameObject IconObject;
    public PetData PetData = new PetData();

}


public class SelectModelView : MonoBehaviour
{
    public UILabel PetADLable;
    public UILabel GrowingADLable;
    public UILabel AvatarADLable;

    private bool hasRegist = false;

    /// <summary>
    /// Collects every config row whose Type matches, then picks one uniformly. Random.Range with
    /// ints excludes the upper bound, so with three matching rows the index is 0, 1 or 2. At least
    /// one row of the requested type must exist, since an empty list has no index 0.
    /// </summary>
    ADConfigData GetTargetData(ADType theType)
    {
        ADConfigData theData = null;
        List<ADConfigData> theTypeDatas = new List<ADConfigData>();
        CommonTools.ApplyAllItem(ConfigManager.Instance.ADDB._dataTable, item =>
            {
                if (item.Type == theType)
                {
                    theTypeDatas.Add(item);
                }
            });

        theData = theTypeDatas[UnityEngine.Random.Range(0, theTypeDatas.Count)];
        return theData;
    }

    /// <summary>
    /// Each read draws a fresh random row, so two reads of the same property can return different
    /// text.
    /// </summary>
    string PetADContent { get { var theItem = GetTargetData(ADType.Pet); return theItem.Content; } }
    string GrowingADContent { get { var theItem = GetTargetData(ADType.Growing); return theItem.Content; } }
    string AvatarADContent { get { var theItem = GetTargetData(ADType.Avatar); return theItem.Content; } }
    #region 界面
    /// <summary>
    /// The guard keeps handler registration to the first enable; later enables only refresh the
    /// labels.
    /// </summary>
    void OnEnable()
    {
        if (hasRegist == false)
        {
            RegistEventHandle();
            hasRegist = true;
        }
        if (Service.HasLoadNetData == true && ObjectManager.MyPkgModel != null)
        {
            SetData();
        }
    }

    void SetData()
    {
        PetADLable.text = PetADContent;
        GrowingADLable.text = GrowingADContent;
        AvatarADLable.text = AvatarADContent;
    }


    //宠物按钮
    void PetButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
    }
    //道具按钮
    void AvatarButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, false);
    }
    //功能按钮
    void GrowingButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Egg, false);
    }

    //返回按钮
    void MyReturnButton()
    {
        SceneManager.Back();
    }

    //开始按钮

    void BeginButton()
    { 
        SceneManager.UIChangeTo(UIStatus.MainView,UIMainSubStatus.Ready,UIGameOverSubStatus.Countting);
    }
    #endregion

    #region EventHandle

    void RegistEventHandle()
    { 
    
    }

    #endregion

}
