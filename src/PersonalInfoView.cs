/*
 * Shows a player's profile: name, level, score, portrait, pet model and avatar model. For the
 * local player, SetData first copies the in-use pet and avatar IDs from the package model into the
 * given FriendData. It then destroys the previous models and builds new ones through factories.
 * When a pet exists, it shows the pet group and stars and shifts the player group left. The level
 * comes from total experience through GetCurrentLevel, and Update plays a random idle animation
 * each time the avatar's current animation ends.
 */
using System;
using UnityEngine;

/// <summary>
/// 个人信息界面
/// </summary>
public class PersonalInfoView : View
{
    #region Properity
    public UILabel NameLable;

    public UILabel LevelLable;

    public UILabel ScoreLable;

    public UILabel PetNameLable;

    public UILabel AvatarNameLable;

    public UISprite PetLevelSprite;

    public UITexture PlayerTexture;

    public GameObject PetGroup;

    public GameObject PlayerGroup;

    public GameObject[] Stars;

    public UIAtlas DefaultNetAtlas;

    public Texture NormalTexture;

    private GameObject PetAvatar;

    private GameObject CurrentAvatar;

    private int m_exp;

    #endregion

    void Update()
    {
        // 如果头像存在并且动画已经播放完毕
        if (CurrentAvatar != null && !CurrentAvatar.transform.FindChild("Avatar").animation.isPlaying)
        {
            // The integer Range excludes 10. Values 1 and 2 play Show (20%), 3 and 4 play Stand2
            // (20%), and everything else plays Stand1 (60%).
            int num = UnityEngine.Random.Range(0, 10);
            switch (num)
            {
                case 1:
                    CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
                    break;
                case 2:
                    CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
                    break;
                case 3:
                    CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
                    break;
                case 4:
                    CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
                    break;
                default:
                    CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand1");
                    break;
            }
        }
    }

    /// <summary>
    /// 根据数据设置显示内容
    /// </summary>
    /// <param name="data">玩家数据</param>
    public void SetData(FriendData data)
    {
        //如果是自己自动从仓库读到自己的形象和宠物ID
        if (data.FriendID == PlayerSetting.GameID)
        {
            // The passed FriendData is changed in place, so the caller's object keeps these pet
            // and avatar IDs.
            PetData Pet = ObjectManager.MyPkgModel.PetList.Find(item => item.IsUsing == true);
            if (Pet != null)
            {
                data.CurrentPet = Pet.PetID;
            }

            AvatarData Avatar = ObjectManager.MyPkgModel.AvatarList.Find(item => item.IsUsing == true);
            if (Avatar != null)
            {
                data.AvatarID = Avatar.AvatarID;
            }
        }

        // 尝试销毁宠物对象
        if (PetAvatar != null)
        {
            // Destroy takes effect later in the frame; the field is overwritten below in every
            // case where a new model is built.
            UnityEngine.Object.Destroy(PetAvatar);
        }

        // 尝试销毁形象对象
        if (CurrentAvatar != null)
        {
            // Destroyed before the rebuild so that repeated SetData calls do not stack avatar
            // models under PlayerGroup.
            UnityEngine.Object.Destroy(CurrentAvatar);
        }


        // 记录成长值
        m_exp = data.TotleExp;

        // 创建宠物对象
        PetData tmpData = PackageFactory.GetPetData(data.CurrentPet, data.CurrentPetLevel);

        AvatarData tmpAvatarData = PackageFactory.GetAvatarData(data.AvatarID);

        // 如果有宠物存在
        if (tmpData.PetDetail != string.Empty )
        {
            // InstancePet returns null for pet ID 0, so PetAvatar can be null even though the
            // group is shown.
            PetGroup.SetActive(true);

            PetAvatar = InstancePet(tmpData);

            PetLevelSprite.gameObject.SetActive(true);
            // The sprite name is built from the level, e.g. level 3 gives "icon_lv3".
            PetLevelSprite.spriteName = "icon_lv" + tmpData.PetLevel.ToString();

            PetNameLable.text = tmpData.PetName;

            // Places the level sprite right of the name using half the character count times the
            // label's x scale plus 15, e.g. 4 characters at scale 20 give 4 × 20 × 0.5 + 15 = 55
            // units.
            PetLevelSprite.transform.localPosition = PetNameLable.transform.localPosition + new Vector3(PetNameLable.text.Length * PetNameLable.transform.localScale.x * 0.5f + 15, 0, 0);

            SetStar(tmpData.Quality);
            // The player group moves to x −124 to make room for the pet; without a pet it is
            // centred at 0.
            PlayerGroup.transform.localPosition = new Vector3(-124, PlayerGroup.transform.localPosition.y, PlayerGroup.transform.localPosition.z);
        }
        else
        {
            PetLevelSprite.gameObject.SetActive(false);

            PetNameLable.text = string.Empty;
            // SetStar(0) hides every star.
            SetStar(0);

            PetGroup.SetActive(false);
            PlayerGroup.transform.localPosition = new Vector3(0, PlayerGroup.transform.localPosition.y, PlayerGroup.transform.localPosition.z);
        }

        // 如果有形象存在
        if (tmpAvatarData.AvatarDetail != string.Empty)
        {
            // Can be null when the ID is 0 or the factory returns nothing; Update checks for null
            // before animating.
            CurrentAvatar = InstanceAvartar(tmpAvatarData);

            AvatarNameLable.text = tmpAvatarData.Name;
            PlayerGroup.SetActive(true);
        }
        else
        {
            // Fallback text shown when there is no avatar.
            AvatarNameLable.text = "無形象";
            PlayerGroup.SetActive(false);
        }
   

        // 设置玩家信息
        NameLable.text = data.Name;
        // Must come after m_exp is set, since the level is computed from it.
        LevelLable.text = GetCurrentLevel().ToString();
        ScoreLable.text = data.Score.ToString("N0");

        //设置头像

        if (AssetLoadingManager.Instance.NetTextrueCollection.ContainsKey(data.SNSID))
        {
            // Uses an already downloaded texture if one is cached for this SNSID, otherwise
            // NormalTexture; no download is started here.
            PlayerTexture.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[data.SNSID];
        }
        else
        {
            PlayerTexture.mainTexture = NormalTexture;
        }
    }

    /// <summary>
    /// 设置星级
    /// </summary>
    /// <param name="level">星级数目</param>
    private void SetStar(int level)
    {
        // Turns on the first level stars and turns off the rest, e.g. level 3 with 5 stars enables
        // indexes 0–2; zero or a negative level hides all.
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < level)
            {
                Stars[i].SetActive(true);
            }
            else
            {
                Stars[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 根据成长值计算当前等级
    /// </summary>
    /// <returns>当前等级</returns>
    private int GetCurrentLevel()
    {
        int level = 0;
        // Subtracts each threshold in turn while enough experience remains, e.g. thresholds [100,
        // 200] and 250 experience: take 100 (150 left, level 1), 150 < 200 stops, returns 2. The
        // result is capped at the array length plus one.
        while (level < ObjectManager.MyPkgModel.UpgradeExpNeed.Length && m_exp >= ObjectManager.MyPkgModel.UpgradeExpNeed[level])
        {
            // m_exp is left holding the remainder, so a second call before SetData resets it would
            // start from that remainder.
            m_exp -= ObjectManager.MyPkgModel.UpgradeExpNeed[level];
            level++;
        }

        return level + 1;
    }

    /// <summary>
    /// 产生一个指定数据的宠物对象
    /// </summary>
    /// <param name="data">宠物数据</param>
    /// <returns>宠物对象</returns>
    private GameObject InstancePet(PetData data)
    {
        // A pet ID of 0 means no pet, and no object is created.
        if (data.PetID == 0)
        {
            return null;
        }

        // 创建宠物对象
        GameObject tmpObject = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(data));

        // 将对象的Layer改为UI
        CommonTools.ChangeGameObjectAndItsChildLayer(tmpObject, "UI");
        // The whole hierarchy is moved to the UI layer before it is parented under PetGroup.
        tmpObject.transform.parent = PetGroup.transform;

        // 设置宠物对象的初始位置
        tmpObject.transform.localPosition = new Vector3(154, -789, 30);

        Vector3 tmpVec = PetViewFactory.Instance.ScalePetByQuality(data);
        // The quality-based scale is multiplied by 10 on x and y; z stays 1.
        tmpObject.transform.localScale = new Vector3(10 * tmpVec.x, 10 * tmpVec.y, 1);

        return tmpObject;
    }

    /// <summary>
    /// 产生一个指定数据的形象对象
    /// </summary>
    /// <param name="data">形象数据</param>
    /// <returns>形象对象</returns>
    private GameObject InstanceAvartar(AvatarData data)
    {
        if (data.AvatarID == 0)
        {
            return null;
        }

        GameObject tmpObject = null;

        // The factory may return null, and the block below handles that.
        tmpObject = AvatarFactory.Instance.GetAvatarByID(data.AvatarID);

        if (tmpObject != null)
        {
            // 将对象的Layer改为UI
            CommonTools.ChangeGameObjectAndItsChildLayer(tmpObject, "UI");
            tmpObject.transform.parent = PlayerGroup.transform;

            // 设置Player对象的初始位置
            tmpObject.transform.localPosition = new Vector3(20, -985, 10);
            tmpObject.transform.localScale = new Vector3(20, 20, 1);
            // Starts with Show; Update then chooses the next animation once this one finishes.
            tmpObject.transform.FindChild("Avatar").animation.Play("Show");
        }

        return tmpObject;
    }

    /// <summary>
    /// 退出界面
    /// </summary>
    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }
}
