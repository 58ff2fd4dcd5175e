/*
 * Stretches UI elements once at Start so a layout built for a 16:9 portrait screen fills taller
 * screens. It converts the extra height into units of a 720-wide layout. It adds those units to
 * the Y scale of each listed sprite. It grows each listed panel's clip height by the same amount
 * and adds a smaller share to each scroll bar's Y scale. Null entries in any list are skipped, and
 * on screens wider than 16:9 the amount is negative, so everything shrinks instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnchorCenter : View
{
    public List<UISprite> ScaleChange;
    public List<UIPanel> Panels;
    
    public List<UIScrollBar> ScrollBars;

    /// <summary>
    /// Shared scratch vector reused by the sprite and scroll bar delegates; Z is always forced to
    /// 1.
    /// </summary>
    private Vector3 m_tempSize;

	// Use this for initialization
	void Start () {		
		// Height over width, e.g. 2160 / 1080 = 2.0 for a tall phone.
		float scale = (float)Screen.height / (float)Screen.width;
		                                       
        // Extra height beyond 16:9 (1.7778) in a 720-unit-wide layout: (2.0 − 1.7778) × 720 ≈ 160.
        float myScaleY = (scale - 1.7778f) * 720f;
		
        m_tempSize = Vector3.zero;

        CommonTools.ApplyAllItem<UISprite>(ScaleChange,
            delegate(UISprite item)
            {
                if (item != null)
                {
                    m_tempSize.x = item.transform.localScale.x;
                    // Adds the extra units straight onto the current Y scale while X is kept, so
                    // with 160 the sprite grows 160 units taller.
                    m_tempSize.y = myScaleY + item.transform.localScale.y;
                    m_tempSize.z = 1;
                    item.transform.localScale = m_tempSize;
                }
            });


        CommonTools.ApplyAllItem<UIPanel>(Panels,
                                          delegate(UIPanel item)
                                          {
                                              if (item != null)
                                              {
                                                  // The centre drops by half the extra while the
                                                  // height grows by all of it, so the top edge stays
                                                  // fixed and only the bottom extends: with 160, y
                                                  // falls 80 and w grows 160.
                                                  item.clipRange = new Vector4(item.clipRange.x, item.clipRange.y - myScaleY / 2f,
                                                                               item.clipRange.z, item.clipRange.w + myScaleY);
                                              }
                                          });
        CommonTools.ApplyAllItem<UIScrollBar>(ScrollBars,
                    delegate(UIScrollBar item)
                    {
                        if (item != null)
                        {
                            m_tempSize.x = item.transform.localScale.x;
                            // Scroll bars get a relative increase instead: 160 / 720 × 1.75 ≈ 0.39
                            // added to the Y scale.
                            m_tempSize.y = myScaleY / 720 * 1.75f + item.transform.localScale.y;
                            m_tempSize.z = 1;
                            item.transform.localScale = m_tempSize;
                        }
                    });
	}

}
