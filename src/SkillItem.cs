/*
 * One row of a pet's skills on the pet screen: an icon and a text in the row's colours.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour
{
    public UILabel SkillLabel;
    public UISprite SkillIcon;

    /// <summary>
    /// effectColor is the text's outline (the dark colour), textColor its fill.
    /// </summary>
    public void SetData(Color32 effectColor, Color32 textColor, string text, string iconName)
    {
        SkillLabel.effectColor = effectColor;
        SkillLabel.color = textColor;
        SkillLabel.text = text;
        SkillIcon.spriteName = iconName;
    }
}
