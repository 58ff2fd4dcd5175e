/*
 * Both the share and cancel buttons simply hide this tip panel.
 */
using UnityEngine;

public class ShareTipsView : MonoBehaviour
{

    private void OnShareButton()
    {
        gameObject.SetActive(false);
    }

    private void OnCancelButton()
    {
        gameObject.SetActive(false);
    }
}
