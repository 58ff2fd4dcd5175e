/*
 * Shows the player overtaking a friend in the friend ranking. SetData reads a RankChangeArgs. Rank
 * 1 grants 2000 coins and shows the ToBeNumber1 panel. Any other rank fills the upper row with the
 * player and the lower row with the friend, stores both and requests their pictures. Pictures
 * arrive through the ActionPicLoadOK event, registered on first enable, and are matched by SNSID
 * to the upper or lower texture. Each enable after net data has loaded requests the pictures again
 * when both players are known and replays the reveal of rewards and buttons.
 */
using System.Collections;
using UnityEngine;

public class GameOverRankChangeView : View
{
    #region fields

    public UISprite UpNetPicture;
    public UITexture UpNetTextrue;
    public UISprite DownNetPicture;
    public UITexture DownNetTextrue;

    public UIButton CloseButton;

    public UILabel UpNameLable;
    public UILabel UpScoreLable;
    public UILabel UpRankLable;
    public UILabel DownNameLable;
    public UILabel DownScoreLable;
    public UILabel DownRankLable;

    public GameObject UpNormal;
    public GameObject ToBeNumber1;
    public GameObject ButtonGroup;
    public GameObject RewardGroup;

    private RankChangeArgs m_RankChangeArgs;

    private bool hasRegist;
    #endregion

    private FriendData MeData;
    private FriendData TheFriend;

    #region public methods
    public void LoadPicture()
    {
        // Needs both MeData and TheFriend; each caller here checks or sets them first.
        AssetLoadingManager.Instance.AddPicLoading(MeData.SNSID,MeData.PictureURL);
        AssetLoadingManager.Instance.AddPicLoading(TheFriend.SNSID, TheFriend.PictureURL);
    }

    private void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs _PicLoadOKArgs = e as PicLoadOKArgs; 

        // Events for other IDs, or events that arrive before both players are stored, are ignored.
        if (this.MeData != null)
        {
            if (this.TheFriend != null)
            {
                if (_PicLoadOKArgs.Name == this.MeData.SNSID)
                {
                    this.UpNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[this.MeData.SNSID];
                }
                else if (_PicLoadOKArgs.Name == this.TheFriend.SNSID)
                {
                    this.DownNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[this.TheFriend.SNSID];
                }
            }
        }
    } 
    #endregion

    #region private methods
    private void OnEnable()
    {
        // hasRegist keeps the handler from being added again on later enables.
        if (!this.hasRegist)
        {
            this.RegisterEventHandler();
            this.hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (this.MeData != null && this.TheFriend != null)
            {
                this.LoadPicture();
            }
            this.StartCoroutine(PlayAnimation());
        }
    }

    private IEnumerator PlayAnimation()
    {
        // Rewards appear 0.6 s after enable and buttons at 1.2 s.
        this.RewardGroup.SetActive(false);
        this.ButtonGroup.SetActive(false);
        yield return new WaitForSeconds(0.6F);
        this.RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.6F);
        this.ButtonGroup.SetActive(true);
    }

    public void SetData(NotifyArgs e)
    {
        this.m_RankChangeArgs = e as RankChangeArgs;
        // A rank of 1 skips the row and picture setup, so MeData and TheFriend keep any earlier
        // values.
        if (this.m_RankChangeArgs.CurrentRank == 1)
        {
            // The 2000 coins are added on each call with rank 1.
            ObjectManager.MyPkgModel.AddCoin(2000);
            this.ToBeNumber1.SetActive(true);
            AudioManager.Instance.Play(AudioTypes.BreakLine);
            this.UpNormal.SetActive(false);
        }
        else
        {
            this.ToBeNumber1.SetActive(false);
            this.UpNormal.SetActive(true);
            AudioManager.Instance.Play(UIAudioTypes.RankUp);
            if (this.m_RankChangeArgs != null)
            {
                if (this.m_RankChangeArgs.MyData != null)
                {
                    if (this.m_RankChangeArgs.FriendData != null)
                    {
                        // Names over 8 characters are cut to their first 8, so a 10-character name
                        // loses its last 2.
                        if (this.m_RankChangeArgs.MyData.Name.Length > 8)
                        {
                            this.UpNameLable.text = this.m_RankChangeArgs.MyData.Name.Substring(0, 8);
                        }
                        else
                        {
                            this.UpNameLable.text = this.m_RankChangeArgs.MyData.Name;
                        }

                        this.UpScoreLable.text = this.m_RankChangeArgs.MyData.Score.ToString("N0");
                        this.UpRankLable.text = this.m_RankChangeArgs.CurrentRank.ToString();

                        if (this.m_RankChangeArgs.FriendData.Name.Length > 8)
                        {
                            this.DownNameLable.text = this.m_RankChangeArgs.FriendData.Name.Substring(0, 8);
                        }
                        else
                        {
                            this.DownNameLable.text = this.m_RankChangeArgs.FriendData.Name;
                        }

                        // Format specifiers are case-insensitive, so n0 matches the N0 above.
                        this.DownScoreLable.text = this.m_RankChangeArgs.FriendData.Score.ToString("n0");
                        // The friend is shown one place below the player's new rank, for example 4
                        // when the player is now 3.
                        this.DownRankLable.text = (this.m_RankChangeArgs.CurrentRank + 1).ToString();
                        
                        // Kept so OnEnable and PicLoadOKHandle can reach both players later.
                        this.TheFriend = this.m_RankChangeArgs.FriendData;
                        this.MeData = this.m_RankChangeArgs.MyData;

                        this.LoadPicture();
                    }
                }
            }
        }

    } 
    #endregion

    private void MyCloseButton()
    {
        // Closing clears both flags, which skips any pending level-up screen.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
        GameOverView.hasRankChange = false;
    }

    private void OnShareButton()
    {
        Vector3 pos = this.ButtonGroup.transform.localPosition;
        this.ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
        Application.CaptureScreenshot("Screenshot.png");
        this.StartCoroutine(this.RestoreButtonGroup(pos));
        this.StartCoroutine(this.ShowShare());
    }

    private IEnumerator RestoreButtonGroup(Vector3 pos)
    {
        yield return null;
        this.ButtonGroup.transform.localPosition = pos;
    }

    private IEnumerator ShowShare()
    {
        yield return new WaitForSeconds(0.1F);
        // Whether SetData made ToBeNumber1 active decides which share text is used.
        if (this.ToBeNumber1.activeSelf)
        {
            SceneManager.UINotice(UINoticeStatus.Share, 
                                    CommonTools.GetShareContext(ShareType.BeFirst));
        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.Share,
                                CommonTools.GetShareContext(ShareType.RankChange));
        }
    }

    private void MyDontShare()
    {
        // Declining to share opens the level-up screen if one is pending, otherwise the main view.
        if (GameOverView.hasLevelUp)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Ready, UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
    }

    protected void RegisterEventHandler()
    {
        this.AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), this.PicLoadOKHandle);
    }
}
