/*
 * The OK button closes this one-button notice through SceneManager, passing empty strings.
 */
using UnityEngine;

public class OneButtonNoticeView : MonoBehaviour
{
    public UILabel NoticeLable;

    private void MyOKButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseOneButton, string.Empty, string.Empty);
    }
}
