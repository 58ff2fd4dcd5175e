/*
 * Shows one leaderboard row for the FriendData in MyData. SetData fills in the name, the score and
 * the rank. Ranks 0 to 2 get crown and hat sprites with an empty label, and the others show rank+1
 * as text. ShowLifeGroups chooses one of three life-gift groups from the friend's flags, then
 * hides them for the player's own row and for FriendID 5. LoadPicture queues a download keyed by
 * SNSID. The PicLoadOK handler, registered on the first enable, assigns the texture when the
 * loaded name matches.
 */
using UnityEngine;

/// <summary>
/// 排行榜的item
/// </summary>
public class RankViewRankItem : View
{
    public UIPanel RootPanel;

    public GameObject HideGroup;
    public UIAtlas NetPicAtlas;
    public UISprite NetPicture;
    public UITexture NetTextrue;
    /// <summary>
    /// 当前星
    /// </summary>
    public UISprite RankSprite;
    //名字
    public UILabel NameLable;
    //纪录
    public UILabel RecordLable;
    //名次
    public UILabel RankLable;
    //向其赠送体力的倒计时
    public UILabel LeftTimeLabe;
    //赠送体力的按钮
    public GameObject SendButton;

    public UISprite AvatarSprite;

    public UISprite HatSprite;

    public GameObject GetLifeGroup;

    public GameObject SendLifeGroup;

    public GameObject NoHandleGroup;
    //玩家数据
    public FriendData MyData;
    //动画图片
    public GameObject FlashStart;
    //标志
    private bool hasLoadPicture = false;
    //标志
    private bool hasRegist = false;

    public void LoadPicture()
    {
        // SetData resets hasLoadPicture, so a row rebound to another friend can queue its own
        // picture.
        if (!hasLoadPicture)
        {
            AssetLoadingManager.Instance.AddPicLoading(MyData.SNSID, MyData.PictureURL);
        }
    }

    private void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs he = e as PicLoadOKArgs;
        // Every row gets every picture event, so the SNSID comparison keeps other friends'
        // textures off this row.
        if (he.Name == MyData.SNSID)
        {
            NetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[MyData.SNSID];
            hasLoadPicture = true;
        }
    }

    void OnEnable()
    {
        // The flag keeps repeated enables from adding the same handler again.
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }
        if (MyData != null)
        {
            // Only sort names "000" to "002" replay the sprite flash, matching the three rows that
            // show crown and hat sprites.
            switch (MyData.SortName)
            {
                case "000":
                    StartCoroutine(ShowStar());
                    break;
                case "001":
                    StartCoroutine(ShowStar());
                    break;
                case "002":
                    StartCoroutine(ShowStar());
                    break;
            }
        }
    }

    System.Collections.IEnumerator ShowStar()
    {
        // Hides both sprites, then shows them again after 0.1 seconds so they reappear after the
        // row becomes active.
        RankSprite.gameObject.SetActive(false);
        HatSprite.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        HatSprite.gameObject.SetActive(true);
        RankSprite.gameObject.SetActive(true);
    }

#region View
    public void SetData(int rank)
    {
        hasLoadPicture = false;
        NameLable.text = MyData.Name;

        // "N0" adds group separators and no decimals, e.g. 1234567 becomes "1,234,567" under a
        // culture that uses commas.
        RecordLable.text = MyData.Score.ToString("N0");
        RankSprite.gameObject.SetActive(true);
        HatSprite.gameObject.SetActive(true);
        switch (rank)
        {
            case 0:
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_1";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no1";
                HatSprite.MakePixelPerfect();
                break;
            case 1:
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_2";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no2";
                HatSprite.MakePixelPerfect();
                break;
            case 2:
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_3";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no3";
                HatSprite.MakePixelPerfect();
                break;
            default:
                // rank is zero-based, so rank 3 displays "4".
                RankLable.text = (rank + 1).ToString();
                // Sprites hidden here are shown again by SetData if the item is later reused
                // for a top-three rank.
                RankSprite.gameObject.SetActive(false);
                HatSprite.gameObject.SetActive(false);
                break;
        }

        ShowLifeGroups();
    }

    /// <summary>
    /// The life controls of the row, as SetData and the per-second refresh show them.
    /// </summary>
    private void ShowLifeGroups()
    {
        // A received gift takes priority, so when both flags are set the get group is shown.
        if (MyData.HasSendLifeToMe)
        {
            GetLifeGroup.SetActive(true);
            SendLifeGroup.SetActive(false);
            NoHandleGroup.SetActive(false);
        }
        else if (MyData.IHaveSendLifeToHim)
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(true);
            NoHandleGroup.SetActive(false);
        }
        else
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(false);
            NoHandleGroup.SetActive(true);
            // The countdown text is only written here, when neither gift has happened.
            LeftTimeLabe.text = SecondToTime(MyData.SendCountTime);
        }

        //显示或隐藏赠送按钮
        if (MyData != null)
        {
            // Both IDs go through int.Parse, which throws FormatException if either string is not
            // numeric.
            if (int.Parse(MyData.FriendID) == int.Parse(PlayerSetting.GameID))
            {
                GetLifeGroup.SetActive(false);
                SendLifeGroup.SetActive(false);
                NoHandleGroup.SetActive(false);
                SendButton.SetActive(false);
            }
            else
            {
                SendButton.SetActive(true);
            }

            //显示或隐藏下方区域
            if (int.Parse(MyData.FriendID) == 5)
            {
                // FriendID 5 hides every group and the send button and blanks the name, overriding
                // the block above.
                GetLifeGroup.SetActive(false);
                SendLifeGroup.SetActive(false);
                NoHandleGroup.SetActive(false);
                SendButton.SetActive(false);
                NameLable.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds, e.g. 7265 gives 2, 1, 5 and returns
    /// "2:01:05". Hours are not padded and are not capped at 24.
    /// </summary>
    private string SecondToTime(int s)
    {
        string theResult = string.Empty;
        int ss = s / 3600;
        int mm = (s - ss * 3600) / 60;
        int dd = s - ss * 3600 - mm * 60;
        theResult = ss + ":" + mm.ToString("D2") + ":" + dd.ToString("D2");
        return theResult;
    }

    private void MyButtonClick()
    {
        SceneManager.UIChangeToPersonalInfo(MyData);
    }

    /// <summary>
    /// 倒计时结束
    /// </summary>
    public void SendTimeCountEvent()
    {
        // Re-checks the flags first, since the countdown may have changed which group applies. The
        // label is refreshed even when NoHandleGroup ends up hidden.
        ShowLifeGroups();
        LeftTimeLabe.text = SecondToTime(MyData.SendCountTime);
    }
    #endregion

  
    #region EventRegist
    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
    #endregion
}
