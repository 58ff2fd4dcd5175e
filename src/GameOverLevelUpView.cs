/*
 * Shows the level-up screen. When enabled after net data has loaded, it hides the star and shows
 * the previous level with a score bonus of 0.5 percent per level. A coroutine then shows the star,
 * plays the level-up sound and reveals rewards after 1 s. After another 0.3 s it shows the buttons
 * and the current level. Both close handlers return to the main view and clear
 * GameOverView.hasLevelUp.
 */
using System.Collections;
using UnityEngine;

public class GameOverLevelUpView : MonoBehaviour
{
    #region fields

    public GameObject ExpBar;
    public UILabel LevelLable;
    public UILabel AddPercentLable;
    public UILabel ExpPercentLable;

    public UISprite TheYellowBar;

    public GameObject UpgradeAnimation;
    public GameObject Star;
    public GameObject ReturnButton;
    public GameObject EnergyFullGroup;
    public GameObject ScorePercentGroup;
    public GameObject RewardGroup;
    public GameObject ButtonGroup;
    #endregion

    private int expPercent;

    private void Update()
    {
        if (this.expPercent < 100)
        {
            // The per-frame step is truncated to int. At 60 frames per second each frame adds 1,
            // so reaching 100 takes about 100 frames, not one second.
            this.expPercent += (int)(Time.deltaTime * 100);
        }
        else if (this.expPercent != 100)
        {
            this.expPercent = 100;
        }
    }

    private void OnEnable()
    {

        if (Service.HasLoadNetData)
        {
            this.Star.SetActive(false);
            this.LevelLable.text = (ObjectManager.MyPkgModel.Level - 1).ToString();
            // The bonus uses the current level, so level 6 reads 3%, while the level label starts
            // one lower.
            this.AddPercentLable.text = "分数加成"+(ObjectManager.MyPkgModel.Level * 0.5F).ToString() + "%";
            this.StartCoroutine(this.PlayAnimation());
        }
    }

    private IEnumerator PlayAnimation()
    {
        this.Star.SetActive(true);
        AudioManager.Instance.Play(UIAudioTypes.LevelUp);
        yield return new WaitForSeconds(1.0F);
        this.RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.3F);
        this.ButtonGroup.SetActive(true);
        this.LevelLable.text = ObjectManager.MyPkgModel.Level.ToString();
        yield return new WaitForSeconds(0.1F);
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
        SceneManager.UINotice(UINoticeStatus.Share, 
                                CommonTools.GetShareContext(ShareType.Countting));
    }

    private void MyDontShare()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }

    private void MyCloseButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }
}
