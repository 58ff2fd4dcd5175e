/*
 * Shows the player ID and version and switches sound and music on and off by flipping
 * PlayerSetting.IsSound and IsMusic. Each switch has an open group and a closed group; the
 * SetActive coroutine swaps them, and OnEnable only sets them once net data has loaded.
 */
using UnityEngine;
using System.Collections;

public class SettingView : MonoBehaviour
{  
    public UILabel SoundLable;
    public UILabel MusicLable;
    public UILabel VsionLable;
    public UILabel PlayerNameLable;
    public UILabel PlayerIDLable;

    public UISprite SoundSprite;
    public UISprite MusicSprite;

    public GameObject SoundCloseGroup;
    public GameObject SoundOpenGroup;
    public GameObject MusicCloseGroup;
    public GameObject MusicOpenGroup;


    public bool SoundSwitch = true;
    public bool MusicSwitch = true;

    private void OnEnable()
    {
        if (Service.HasLoadNetData)
        {
            PlayerIDLable.text = "用户ID:" + PlayerSetting.GameID;
            VsionLable.text = PlayerSetting.Version;

            if (PlayerSetting.IsSound)
            {
                SoundSprite.spriteName = "btn_yinxiao_kaiqi";

                StartCoroutine(SetActive(SoundCloseGroup, SoundOpenGroup));
            }
            else
            {
                SoundSprite.spriteName = "btn_yinxiao_guanbi";

                StartCoroutine(SetActive(SoundOpenGroup, SoundCloseGroup));
            }

            if (PlayerSetting.IsMusic)
            {
                MusicSprite.spriteName = "btn_yinyue_kaiqi";

                StartCoroutine(SetActive(MusicCloseGroup, MusicOpenGroup));
            }
            else
            {
                MusicSprite.spriteName = "btn_yinyue_guanbi";
                StartCoroutine(SetActive(MusicOpenGroup, MusicCloseGroup));
            }
        }
    }

    /// <summary>
    /// Each press sets the sprite and groups to the opposite state and then stores the new flag, so
    /// the view matches what PlayerSetting now holds.
    /// </summary>
    void MySoundButton()
    {     
        if (PlayerSetting.IsSound)
        {
            SoundSprite.spriteName = "btn_yinxiao_guanbi";

            StartCoroutine(SetActive(SoundOpenGroup, SoundCloseGroup));

            PlayerSetting.IsSound = false;
        }
        else
        {
            SoundSprite.spriteName = "btn_yinxiao_kaiqi";

            StartCoroutine(SetActive(SoundCloseGroup, SoundOpenGroup));

            PlayerSetting.IsSound = true;
        }
    }

    void MyMusicButton()
    {
        if (PlayerSetting.IsMusic)
        {
            MusicSprite.spriteName = "btn_yinyue_guanbi";

            StartCoroutine(SetActive(MusicOpenGroup, MusicCloseGroup));

            PlayerSetting.IsMusic = false;
        }
        else
        {
            MusicSprite.spriteName = "btn_yinyue_kaiqi";

            StartCoroutine(SetActive(MusicCloseGroup, MusicOpenGroup));

            PlayerSetting.IsMusic = true;
        }
    }

    /// <summary>
    /// Turns the new group on first and the old one off 0.01 seconds later, so for a moment both
    /// are active; being a coroutine, it only runs through StartCoroutine.
    /// </summary>
    private IEnumerator SetActive(GameObject objTrue, GameObject objFalse)
    {
        objTrue.SetActive(true);

        yield return new WaitForSeconds(.01f);

        objFalse.SetActive(false);
    }


    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }
}
