/*
 * Shows a promotional page chosen by PropagandaType. Awake maps each of four types to a title
 * sprite name and a texture assigned in the inspector, and SetData applies both; an unmapped type
 * leaves the previous title and picture. The return button goes back to the main view, except
 * after the FirstInGame page, where it shows a loading notice with the pet, waits two seconds and
 * starts the guide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PropagandaView : MonoBehaviour
{
    public UITexture m_sloganPicture;
    public UISprite m_titleSprite;
    public Texture avatarTex;
    public Texture growTex;
    public Texture petTex;
    public Texture firstGame;

    private PropagandaType m_currentPropagandaType;

    private Dictionary<PropagandaType, Texture> m_textureList;

    private Dictionary<PropagandaType, string> m_titleSpriteList;

    void Awake()
    {
        m_titleSpriteList = new Dictionary<PropagandaType, string>();
        m_titleSpriteList.Add(PropagandaType.Avatar, "icon_gyxx");
        m_titleSpriteList.Add(PropagandaType.Growing, "icon_gycz");
        m_titleSpriteList.Add(PropagandaType.Pet, "icon_gycw");
        m_titleSpriteList.Add(PropagandaType.FirstInGame, "icon_xsyd");

        m_textureList = new Dictionary<PropagandaType, Texture>();
        // The textures are read in Awake, so inspector values must be set by then; later changes
        // to these fields do not reach the dictionary.
        m_textureList.Add(PropagandaType.Avatar, avatarTex);
        m_textureList.Add(PropagandaType.Growing, growTex);
        m_textureList.Add(PropagandaType.Pet, petTex);
        m_textureList.Add(PropagandaType.FirstInGame, firstGame);
    }

    /// <summary>
    /// Set display content
    /// </summary>
    public void SetData(PropagandaType type)
    {
        // set title
        if (m_titleSpriteList.ContainsKey(type))
        {
            m_titleSprite.spriteName = m_titleSpriteList[type];
        }

        // set texture
        SetTexture(type);
    }

    /// <summary>
    /// Set Texture
    /// </summary>
    /// <param name="type">Propaganda type</param>
    private void SetTexture(PropagandaType type)
    {
        // The type is recorded even without a texture mapping, so the return button still branches
        // on it.
        m_currentPropagandaType = type;
        if (m_textureList.ContainsKey(type))
        {
            m_sloganPicture.mainTexture = m_textureList[type];
        }
    }

    /// <summary>
    /// Return button
    /// </summary>
    private void MyReturnButton()
    {
        switch (m_currentPropagandaType)
        {
            case PropagandaType.FirstInGame:
                // The coroutine runs on this MonoBehaviour, so deactivating its GameObject during
                // the wait stops it before the guide starts.
                StartCoroutine(PetAni());
                break;
            default:
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
                break;
        }
    }

    IEnumerator PetAni()
    {
        SceneManager.UINotice(UINoticeStatus.LoadingWithPet, string.Empty, string.Empty);
        // WaitForSeconds uses scaled time, so a reduced timeScale lengthens the wait.
        yield return new WaitForSeconds(2);
        new StartGuideCommand().Execute();

    }
}
