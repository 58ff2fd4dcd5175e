/*
 * Two-button confirm dialog: SetData shows the title and text from _UINoticePopOutArgs, and each
 * button runs its callback before closing the notice.
 */
using UnityEngine;

public class TwoButtonConfirmView : MonoBehaviour
{
    public UINoticePopOutArgs _UINoticePopOutArgs;
    public UILabel Text;
    public UILabel Title;

    public void SetData()
    {
        Title.text = _UINoticePopOutArgs.NoticeTitleText;
        Text.text = _UINoticePopOutArgs.NoticeText;
    }

    private void MyOKButton()
    {
        _UINoticePopOutArgs.MyOKButton();
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
    }

    private void MyCancelButton()
    {
        // The cancel callback is optional, while MyOKButton is called unconditionally and must be
        // set.
        if (_UINoticePopOutArgs.MyCancelButton != null)
        {
            _UINoticePopOutArgs.MyCancelButton();
        }
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
    }
}
