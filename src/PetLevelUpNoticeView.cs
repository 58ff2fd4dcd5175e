/*
 * Pet detail popup: SetData fills in the name, level, description, quality stars and split-skill
 * info, and then InitPet spawns the pet model after a delay. Closing the popup also opens the pet
 * shop on its egg tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PetLevelUpNoticeView : MonoBehaviour
{
    //  UI控件
    public UILabel PetNameLable;  //  宠物名字
    public UILabel PetDetailLable;   //  宠物详细说明
    public UILabel PetSplitSkillDetailLable;    //  分裂技能描述
    public UILabel PetLevelLable;   //  宠物等级
    public List<UISprite> SpriteStar;   //  战斗力  

    public GameObject thePetAvatar;  //  宠物模型

    public UISprite PetSkillSprite;     //  宠物被动技能 Sprite 图片
    public UISprite PetSplitSkillSprite;    //  宠物分裂技能 Sprite 图片


    int lineWordNum = 14;   //  一行数目

    #region  函数
    /// <summary>
    /// 当前UI场景的设置函数，里面根据UI的状态设置具体的UI控件内容
    /// </summary>
    public void SetData(PetData data)
    {
        //  PetName
        PetNameLable.text = data.PetName;
        //  PetDetail
        PetDetailLable.text = data.PetDetail;
        //  PetLevel
        PetLevelLable.text = "LV" + data.PetLevel.ToString();

        //  PetDetailLable AutoLine
        PetDetailLable.text = CommonTools.SwitchLine(PetDetailLable.text, lineWordNum);


        //  Sprite
        StarNum(data.Quality);

        // Level 0 shows the inactive skill icon. The detail text is the same in both branches, and
        // both texts wrap at lineWordNum (14) characters per line.
        if (data.PetLevel == 0)
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn_off";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }
        else
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }

        //  PetSplitSkillDetailLable
        PetSplitSkillDetailLable.text = CommonTools.SwitchLine(PetSplitSkillDetailLable.text, lineWordNum);


        // Each call starts a new coroutine that spawns another model.
        StartCoroutine(InitPet(data));

    }

    IEnumerator InitPet(PetData data)
    {
        yield return new WaitForSeconds(0.9f);
        thePetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(data));
        CommonTools.ChangeGameObjectAndItsChildLayer(thePetAvatar, "UI");
        thePetAvatar.transform.parent = transform;
        //  设置宠物的位置
        thePetAvatar.transform.localPosition = new Vector3(0, 25, -1);
        // Scale is multiplied by 15 on x and y, so a 0.2 model becomes 3, while z is set to 1.
        Vector3 originalScale = thePetAvatar.transform.localScale;
        thePetAvatar.transform.localScale = new Vector3(
            15 * originalScale.x,
            15 * originalScale.y,
            1);
    }

    /// <summary>
    /// 添加战斗力的星星
    /// </summary>
    /// <param name="num"></param>
    private void StarNum(int num)
    {

        // Quality sets how many stars show, counted from the front: quality 3 with five stars
        // shows the first three. Zero or less hides all of them, and anything above the count
        // shows all of them.
        for (int i = 0; i < SpriteStar.Count; i++)
        {
            if (i < num)
            {
                SpriteStar[i].gameObject.SetActive(true);
            }
            else
            {
                SpriteStar[i].gameObject.SetActive(false);
            }
        }

    }


    private void MyCloseButton()
    {
        // Closes the notice first, then switches to the pet shop's egg view.
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
        //  判断跳转到宠物商店界面
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
    }
    #endregion

}
