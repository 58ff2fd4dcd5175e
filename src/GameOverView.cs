/*
 * Holds the three game-over sub-views and the static hasRankChange and hasLevelUp flags. Those
 * views read the flags to pick the next screen and clear them when done. Its share button captures
 * a screenshot and shows the tally share notice 0.1 s later.
 */
using System.Collections;
using UnityEngine;

public class GameOverView : View
{
    #region fields
    public GameOverCounttingView GameOverCounttingView;
    public GameOverLevelUpView GameOverLevelUpView;
    public GameOverRankChangeView GameOverRankChangeView;

    #endregion

    #region variables

    /// <summary>
    /// Static, so one value is shared by every view and survives switching screens.
    /// </summary>
    public static bool hasRankChange;
    public static bool hasLevelUp;

    private bool hasRigist;
    #endregion

    #region private methods
    private void OnEnable()
    {
        if (!this.hasRigist)
        {
            this.RegisterEventHandler();
            this.hasRigist = true;
        }

        if (Service.HasLoadNetData)
        {
            
        }
    }

    private void OnShareButton()
    {
        Application.CaptureScreenshot("Screenshot.png");
        this.StartCoroutine(this.ShowShare());
    }

    private IEnumerator ShowShare()
    {
        yield return new WaitForSeconds(0.1F);
        SceneManager.UINotice(UINoticeStatus.Share, 
                                CommonTools.GetShareContext(ShareType.Countting));
    }
    #endregion

    #region protected methods
    protected void RegisterEventHandler()
    {
    }
    #endregion


}
