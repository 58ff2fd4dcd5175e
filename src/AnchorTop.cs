/*
 * Moves top-anchored UI objects once at Start to suit screens taller than 16:9, using the same
 * extra height in 720-wide units. Objects in PosChangeRl have their Y scaled in proportion against
 * an 878-unit reference height. Objects in PosChangeAb are moved down by the full extra amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnchorTop : View
{
    public AnchorTop()
    {

    }
    /// <summary>
    /// Objects whose local Y is scaled in proportion to the extra height.
    /// </summary>
    public List<GameObject> PosChangeRl;
    /// <summary>
    /// Objects whose local Y is lowered by exactly the extra height.
    /// </summary>
    public List<GameObject> PosChangeAb;
    private Vector3 m_tempPos;
	// Use this for initialization
	void Start () {        
		float scale = (float)Screen.height / (float)Screen.width;
		                                       
        float myScaleY = (scale - 1.7778f) * 720f;
                               
        CommonTools.ApplyAllItem<GameObject>(PosChangeRl,
            delegate(GameObject item)
            {
                m_tempPos = item.transform.localPosition;
                // With 160 extra the factor is (160 + 878) / 878 ≈ 1.18, so y = 400 becomes about
                // 473 and y = 0 stays 0.
                m_tempPos.y = (myScaleY + 878) / 878 * item.transform.localPosition.y;
                item.transform.localPosition = m_tempPos;
            });
        CommonTools.ApplyAllItem<GameObject>(PosChangeAb,
                                            delegate(GameObject item)
                                            {
                                                m_tempPos = item.transform.localPosition;
                                                // A negative extra on screens wider than 16:9 raises
                                                // these objects instead.
                                                m_tempPos.y = item.transform.localPosition.y - myScaleY;
                                                item.transform.localPosition = m_tempPos;
                                            });
		
	}
}
