/*
 * Draws one daily reward slot in one of three states: claimed shows the flag on the lit
 * background, claimable hides the flag on the lit background, and locked hides the flag on the
 * unlit one.
 */
using UnityEngine;

public class DaylyItemView : MonoBehaviour
{
    public UISprite m_flagSprite;

    public UISprite m_bgSprite;

    public UILabel m_daylyLabel;

    public UILabel m_moneyLabel;

    public void SetHasGot()
    {
        m_flagSprite.gameObject.SetActive(true);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }

    public void SetEnableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }

    public void SetDisableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_off";
    }
}
