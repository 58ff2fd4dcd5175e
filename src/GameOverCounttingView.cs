/*
 * Runs the end-of-game tally screen. SetData reads a SettleOverEventArgs, parses score, coin and
 * exp, and fills the bonus and rank labels. It also hides the reward, button and tag objects,
 * zeroes the displayed counters and starts a coroutine that reveals those objects in a timed
 * sequence. Update then counts each displayed value up toward its target and restarts TheFlyStart
 * at a random height every four seconds. The return button picks the next screen from the static
 * flags on GameOverView, checking rank change before level-up.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;


public class GameOverCounttingView : View
{
    #region fields
    public UILabel CoinLable;
    public UILabel ExpLable;
    public UILabel LevelLable;
    public UILabel RankLable;
    public UILabel FinalScoreLable;
    public UILabel UpgradePercentLable;
    public UILabel ScorePercentLabel;
    public UILabel ExpPercentLabel;

    public GameObject CoinCriticalTag;
    public GameObject ExpCriticalTag;
    public GameObject NewScoreRecordSprite;
    public GameObject CoinDoubleAnimation;
    public GameObject RewardGroup;
    public GameObject ButtonGroup;
    public Transform TheFlyStart;
    public GameObject OKButton;
    public GameObject BeatGroup;
    public UILabel BeatPercentLable;
    #endregion

    #region variables

    /// <summary>
    /// The first block of OnEnable sets this to true, so the inner check there always finds it
    /// true. Once net data has loaded, every enable therefore clears the three labels.
    /// </summary>
    private bool hasRegist;

    /// <summary>
    /// Seconds left before TheFlyStart is moved and restarted. Update counts it down and resets it
    /// to 4 after each restart.
    /// </summary>
    private float StartDeltaTime = 4.0F;

    /// <summary>
    /// Score, Coin, Exp and Level are targets set by SetData. Each Screen value is what its label
    /// shows, and Update raises it toward its target.
    /// </summary>
    private float Score;
    private float ScreenScore;
    private float Coin;
    private float ScreenCoin;
    private float Exp;
    private float ScreenExp;
    private float Level;
    private float ScreenLevel;
    private NotifyArgs eData;

    #endregion


    #region Update
    private void Update()
    {
        if (this.StartDeltaTime > 0F)
        {
            this.StartDeltaTime -= Time.deltaTime;
        }
        else
        {
            this.TheFlyStart.localPosition = new Vector3(0, UnityEngine.Random.Range(-500, 500), 2F);
            // Turning the object off and on again makes its components run their enable logic
            // anew.
            this.TheFlyStart.gameObject.SetActive(false);
            this.TheFlyStart.gameObject.SetActive(true);
            this.StartDeltaTime = 4.0F;
            
        }

        // Labels are written before the counters step, so they show the previous frame's value.
        // The int cast drops the fraction, and N0 adds group separators.
        this.FinalScoreLable.text = ((int)this.ScreenScore).ToString("N0");
        this.ExpLable.text = "+" + ((int)this.ScreenExp).ToString();
        this.CoinLable.text = "+" + ((int)this.ScreenCoin).ToString();
        this.LevelLable.text = ((int)this.ScreenLevel).ToString();

        if (this.ScreenLevel < this.Level)
        {
            // The step is half the target per second, so each counter reaches its target in about
            // two seconds whatever its size. For Level 10 at 60 frames per second, each frame adds
            // about 0.083. The else branch clamps any overshoot on the next frame.
            this.ScreenLevel += Time.deltaTime * (this.Level / 2);
        }
        else
        {
            this.ScreenLevel = Level;
        }

        if (this.ScreenScore < this.Score)
        {
            this.ScreenScore += Time.deltaTime * (this.Score / 2);
            AudioManager.Instance.Play(UIAudioTypes.CounttingTing);
        }
        else
        {
            this.ScreenScore = this.Score;
        }

        if (this.ScreenCoin < this.Coin)
        {
            this.ScreenCoin += Time.deltaTime * (this.Coin / 2);
        }
        else
        {
            this.ScreenCoin = this.Coin;
        }

        if (this.ScreenExp < this.Exp)
        {
            this.ScreenExp += Time.deltaTime * (this.Exp / 2);
        }
        else
        {
            this.ScreenExp = this.Exp;
        }
    }
    #endregion



    #region properties
    private float BeastPercent
    {
        get
        {
            // Gives the percent of friends ranked below the player: with 3 friends and rank 1 it
            // is (3 - 1) / 3 * 100 = 66.67. The division is done in float, so an empty list yields
            // a non-finite value instead of an exception.
            return ((float)ObjectManager.MyFrdModel.FrdList.Count - (float)ObjectManager.MyFrdModel.GetRank()) / ObjectManager.MyFrdModel.FrdList.Count * 100;
        }
    }

    private string BeastPercentStr
    {
        get
        {
            var percentStr = String.Empty;
            // Keeps the whole-number part of the value, e.g. 66.66667 shows "66%" and 100
            // shows "100%".
            if (this.BeastPercent.ToString().Length > 2)
            {
                percentStr = ((int)this.BeastPercent).ToString() + "%";
            }
            else
            {
                // Values whose text is at most two characters, such as 0 or 50, are used as
                // printed.
                percentStr = this.BeastPercent.ToString() + "%";
            }

            return percentStr;
        }
    }

    #endregion

    #region private methods
    private void OnEnable()
    {
        if (!this.hasRegist)
        {
            this.hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (!this.hasRegist)
            {
                this.hasRegist = true;
            }
            else
            {
                this.ExpLable.text = String.Empty;
                this.CoinLable.text = String.Empty;
                this.FinalScoreLable.text = String.Empty;
            }

            this.TheFlyStart.gameObject.SetActive(false);
            this.TheFlyStart.gameObject.SetActive(true);
            this.StartDeltaTime = 4.0F;
        }
    }
    #endregion

    #region public methods
    public void SetData(NotifyArgs e)
    {
        this.eData = e;
        this.RewardGroup.SetActive(false);
        this.ButtonGroup.SetActive(false);
        this.CoinDoubleAnimation.SetActive(false);
        this.NewScoreRecordSprite.SetActive(false);
        this.CoinCriticalTag.SetActive(false);
        this.ExpCriticalTag.SetActive(false);

        var settleOverEventArgs = e as SettleOverEventArgs;

        // int.Parse throws a FormatException on text that is not an integer. The parsed value is
        // stored as a float.
        this.Score = int.Parse(settleOverEventArgs.Score);
        this.Coin = int.Parse(settleOverEventArgs.Coin);
        this.Exp = int.Parse(settleOverEventArgs.Exp);


        CommonTools.StaticScore = this.Score;
        this.Level = ObjectManager.MyMeldaraModel.PosLevel;

        this.BeatPercentLable.text = this.BeastPercentStr;

        // A nonzero flag means the coin reward was doubled.
        if (settleOverEventArgs.IsCoinDouble != 0)
        {
            this.UpgradePercentLable.text = "+100%";
        }
        else
        {
            this.UpgradePercentLable.text = String.Empty;
        }

        if (settleOverEventArgs.IsExpDouble != 0)
        {
            this.ExpPercentLabel.text = "+100%";
        }
        else
        {
            this.ExpPercentLabel.text = String.Empty;
        }

        if (settleOverEventArgs.NewRecordScore)
        {
            this.OKButton.transform.localPosition = new Vector3(0, -404, 0);
        }
        else
        {
            this.OKButton.transform.localPosition = new Vector3(0, -404, 0);
        }


        // FirstOrDefault below expects at least one avatar with IsUsing set.
        var SelectedAvatar = from c in ObjectManager.MyPkgModel.AvatarList
                                    where c.IsUsing == true
                                    select c;

        if (GameOverView.hasLevelUp)
        {
            // The bonus is 0.5 percent per package level plus the avatar's ScoreAdd times 100.
            // After a level-up the previous level is used, so level 5 adds 2 instead of 2.5.
            this.ScorePercentLabel.text = "分数加成" + "\n" + ((ObjectManager.MyPkgModel.Level - 1) * 0.5F + SelectedAvatar.FirstOrDefault().ScoreAdd * 100) + "%";
        }
        else
        {
            this.ScorePercentLabel.text = "分数加成" + "\n" + (ObjectManager.MyPkgModel.Level * 0.5F + SelectedAvatar.FirstOrDefault().ScoreAdd * 100) + "%";
        }

        // Zeroing the displayed values makes Update count every figure up from 0 again.
        this.ScreenScore = 0;
        this.ScreenCoin = 0;
        this.ScreenExp = 0;
        this.ScreenLevel = 0;
        this.ExpLable.text = "0";
        this.CoinLable.text = "0";
        this.FinalScoreLable.text = "0";

        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            ObjectManager.MyTaskModel.RqtDelTask(ObjectManager.MyTaskModel.TaskChoice.ID.ToString());
        }

        if (GameOverView.hasRankChange)
        {
            this.BeatGroup.SetActive(true);
        }
        else
        {
            this.BeatGroup.SetActive(false);
        }

        if (this.eData != null)
        {
            this.StartCoroutine(this.PlayAnimation(this.eData));
        }
    }

    #endregion

    #region protected methods
    /// <summary>
    /// Reveals the results on a fixed timeline from the start. The record sprite appears at 2.0 s
    /// if there is a new record, and the rewards at 2.3 s. When doubled, the coin tag appears at
    /// 2.6 s and the exp tag at 2.9 s. Buttons follow at 3.2 s and the coin-double animation at 3.6
    /// s.
    /// </summary>
    private IEnumerator PlayAnimation(NotifyArgs e)
    {
        var _SettleOverEventArgs = e as SettleOverEventArgs;
        yield return new WaitForSeconds(2.0F);
        if (_SettleOverEventArgs.NewRecordScore)
        {
            this.NewScoreRecordSprite.SetActive(true);
        }

        yield return new WaitForSeconds(0.3F);
        this.RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.3F);
        if (_SettleOverEventArgs.IsCoinDouble != 0)
        {
            this.CoinCriticalTag.SetActive(true);
        }
        yield return new WaitForSeconds(0.3F);
        if (_SettleOverEventArgs.IsExpDouble != 0)
        {
            this.ExpCriticalTag.SetActive(true);
        }
        yield return new WaitForSeconds(0.3F);
        this.ButtonGroup.SetActive(true);
        yield return new WaitForSeconds(0.4F);
        if (_SettleOverEventArgs.IsCoinDouble != 0)
        {
            this.CoinDoubleAnimation.SetActive(true);
        }
        yield return new WaitForSeconds(0.2F);

    }

    private void RecieveCloseButton()
    {
        this.RecieveReturnButton();
    }

    private void OnShareButton()
    {
        // Unity takes the screenshot at the end of the frame. So the buttons are pushed to z 10000
        // for this frame and put back by RestoreButtonGroup one frame later. The share notice
        // follows 0.1 s after.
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
        SceneManager.UINotice(UINoticeStatus.Share, 
                                CommonTools.GetShareContext(ShareType.Countting));
    }

    /// <summary>
    /// Rank change is shown before level-up, and each branch clears only its own flag. A pending
    /// level-up is therefore still set when the rank screen opens.
    /// </summary>
    private void RecieveReturnButton()
    {
        if(GameOverView.hasRankChange)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Ready, UIGameOverSubStatus.RankChange);
            GameOverView.hasRankChange = false;
        }
        else if (GameOverView.hasLevelUp)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
    }

    #endregion
}
