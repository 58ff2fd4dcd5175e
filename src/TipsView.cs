/*
 * Shows queued tip messages one at a time in a label over a background, fading both in and out.
 * Update takes the next text once the current one's timer has run out. Once network data is loaded
 * each message is held for 2 seconds; before that it is held for 500 seconds at a lowered
 * position.
 */
using JsonFx.Json;
using UnityEngine;
using System.Collections.Generic;
public class TipsView : View
{
    public UILabel TipTextLable;
    public UISprite BackGround;
    public List<string> Texts = new List<string>();

    private float m_showTime;

    public void AddTexts(string text)
    {
        Texts.Add(text);
    }

    public void AddTexts()
    {
        string text = CommonTools.LanguageEnumToContentString(LanguageType.LoadingData);
        Texts.Add(text);
    }

    void OnEnable()
    {
        if (Service.HasLoadNetData == false)
        {
            BackGround.transform.localPosition = new Vector3(0, -494f, 0);
            TipTextLable.transform.localPosition = new Vector3(0, -499f, -2);
        }
    }

    void Update()
    {
        // Alpha rises or falls by 2 per second, so a full fade takes half a second; the else-if
        // branches snap any overshoot to exactly 1 or 0.
        if (m_showTime > 0)
        {
            if (TipTextLable.alpha < 1)
            {
                TipTextLable.alpha += Time.deltaTime * 2;
                BackGround.alpha += Time.deltaTime * 2;
            }
            else if (TipTextLable.alpha != 1)
            {
                TipTextLable.alpha = 1;
                BackGround.alpha = 1;
            }
            m_showTime -= Time.deltaTime;
        }
        else
        {
            if (TipTextLable.alpha > 0)
            {
                TipTextLable.alpha -= Time.deltaTime * 2;
                BackGround.alpha -= Time.deltaTime * 2;
            }
            else if (TipTextLable.alpha != 0)
            {
                TipTextLable.alpha = 0;
                BackGround.alpha = 0;
            }
        }

        if (Texts.Count > 0)
        {
            // A waiting message shortens the current one to at most 0.5 seconds. For example, with
            // 1.8 seconds left the timer is cut to 0.5, and the next text appears half a second
            // later.
            if (m_showTime > 0.5f)
            {
                m_showTime = 0.5f;
            }
            else if (m_showTime <= 0)
            {
                // The swap happens in the same frame the timer runs out, so the old text is
                // replaced without fading out first, and the label then keeps fading in.
                TipTextLable.text = Texts[0];
                TipTextLable.MakePixelPerfect();
                Texts.RemoveAt(0);
                //如果login回包不成功,显示的内容一直放在那里
                if (Service.HasLoadNetData == true)
                {
                    m_showTime = 2;
                }
                else
                {
                    UITipsDownEvent(null);
                    m_showTime = 500;
                }
            }
        }

    }

    /// <summary>
    /// Moves both elements to the same lowered position that OnEnable uses before data loads.
    /// </summary>
    void UITipsDownEvent(NotifyArgs e)
    {
        BackGround.transform.localPosition = new Vector3(0, -494f, 0);
        TipTextLable.transform.localPosition = new Vector3(0, -499f, -2);
    }
    protected void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.UITipsDown.ToString(), UITipsDownEvent);
    }
}
