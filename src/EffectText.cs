/*
 * Shows a floating number with an optional icon. SetText clears the TextNum before showing the new
 * value. SetIcon looks up a texture by name in the asset loader's collection and applies it to the
 * icon's material.
 */
using UnityEngine;

/// <summary>
///     EffectText.cs
/// </summary>
public class EffectText : MonoBehaviour
{
    public TextNum Num;
    public GameObject Icon;
    public void SetText(int num)
    {
        Num.Hide();
        Num.ShowNum(num);
    }

    public void SetIcon(string name)
    {
        #region Icon
        // A name missing from the collection leaves the icon exactly as it was, neither shown nor
        // hidden.
        if (AssetLoadingManager.Instance.NetTextrueCollection.ContainsKey(name))
        {
            Texture tex = AssetLoadingManager.Instance.NetTextrueCollection[name];
            Icon.SetActive(true);
            Icon.renderer.material.SetTexture("_MainTex", tex);
        }
        #endregion
    }
}
