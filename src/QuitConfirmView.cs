/*
 * Confirm quits the application; cancel sets Time.timeScale back to 1 and closes the quit
 * confirmation.
 */
using UnityEngine;

public class QuitConfirmView : MonoBehaviour
{

    public bool MyIsLoading;

    private void MySureButton()
    {
        Application.Quit();
    }

    private void MyCancelButton()
    {
        Time.timeScale = 1;
        SceneManager.UINotice(UINoticeStatus.CloseQuiteConfirm, string.Empty, string.Empty);
    }
}
