/*
 * Has one behaviour, its close handler, which returns the UI to the main view in the Ready state.
 */
using UnityEngine;

/// <summary>
/// 在隔壁玩的界面
/// </summary>
public class NearByView : MonoBehaviour
{
    public UIMainSubStatus SubStatus;

    private GameObject m_itemPrefab;

    void Awake()
    {
    }

    void OnCloseButtonClick()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }
}
