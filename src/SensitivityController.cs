/*
 * Lets the player drag a slider that changes PlayerSetting.Sensitivity in steps of 0.25 between
 * MinSensitivity and MaxSensitivity. ClickSlid starts a drag, Update calls SetState while the
 * button is held and ends the drag on release, and the bar's x scale and the knob's position are
 * both derived from the current sensitivity.
 */
using UnityEngine;

public class SensitivityController : MonoBehaviour {
    public GameObject SlidButton;
    public GameObject SlidBar;

    private bool m_canMove;
    private float m_oldX;
    private float m_moveValue;

    public float MaxSensitivity = 2.0f;
    public float MinSensitivity = .5f;

    /// <summary>
    /// SlidBar缩短范围 264
    /// Slid移动范围 302
    /// 最小.5 ，最大 2
    /// </summary>



    float SensitivityBound
    {
        get
        {
            return  (MaxSensitivity - MinSensitivity);
        }
    }

    Vector3 BarScale
    {
        get
        {
             // Maps sensitivity to a bar width from 0 to 264; with the defaults, 1.25 gives (1.25
             // - 0.5) / 1.5 * 264 = 132.
             return new Vector3((PlayerSetting.Sensitivity + -MinSensitivity) / SensitivityBound * 264, SlidBar.transform.localScale.y, SlidBar.transform.localScale.z);
        }
    }


    private void SetState()
    {
        if (m_canMove)
        {
            // Mouse travel is turned into sensitivity units over 302 pixels; with the defaults one
            // step needs about 40 pixels, after which the value moves 0.25 in the drag's direction
            // and the accumulator resets.
            m_moveValue += ((Input.mousePosition.x - m_oldX) / 302 * (SensitivityBound));
            if (Mathf.Abs(m_moveValue) >= 0.2f)
            {   
                PlayerSetting.Sensitivity += (m_moveValue/ Mathf.Abs(m_moveValue)*.25f);
                m_moveValue = 0;
            }

            PlayerSetting.Sensitivity = Mathf.Clamp( PlayerSetting.Sensitivity,MinSensitivity,MaxSensitivity);

            m_oldX = Input.mousePosition.x;

            SlidBar.transform.localScale = BarScale;
            // The knob sits at the bar's right end, since the bar's x scale is its width, with z
            // one less than the bar.
            SlidButton.transform.localPosition = SlidBar.transform.localPosition + new Vector3(SlidBar.transform.localScale.x, 0, -1);
        }
     
    }

    void OnEnable()
    {
        SlidBar.transform.localScale = BarScale;
        SlidButton.transform.localPosition = SlidBar.transform.localPosition + new Vector3(SlidBar.transform.localScale.x, 0, -1);

    }
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
           
        }

        if (Input.GetMouseButtonUp(0))
        {
            m_canMove = false;
            SlidBar.transform.localScale = BarScale;
            SlidButton.transform.localPosition = SlidBar.transform.localPosition + new Vector3(SlidBar.transform.localScale.x, 0, -1);
        }

        
	    if (Input.GetMouseButton(0))
	    {
	        SetState();
	    }

	}

	void ClickSlid()
	{
        m_canMove = true;
        m_oldX = Input.mousePosition.x;
        m_moveValue = 0;
	}

}
