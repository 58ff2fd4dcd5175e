/*
 * Scrolls a background layer more slowly than the main camera for parallax, every frame once Start
 * has found Camera.main. CalcScales turns each pair of adjacent ChangeLevels into a scroll rate
 * and adds one fixed rate for the last segment. Move picks a segment from the current theme
 * background layer and offsets the camera Y by that level times 384. It scales the result by the
 * segment's rate and stacks segments 720 units apart.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraBGManager : MonoBehaviour
{
    
    /// <summary>
    /// Level thresholds in ascending order; Move reads up to index 2, so at least three entries are
    /// needed, and equal neighbours would make a rate infinite.
    /// </summary>
    public List<int> ChangeLevels;
    /// <summary>
    /// Public, but rebuilt from ChangeLevels in Start, so values set in the Inspector are replaced.
    /// </summary>
    public List<float> m_scales;
    public float m_fixedOffset = -30.5f;    
    private float m_realOffset;
    private Transform m_targetTrf;
    private Vector3 m_pos;
    private int m_index;
    public CameraBGManager()
    { }
    void Start()
    {   
        CalcScales();
        m_targetTrf = Camera.main.transform;
    }
    // Update is called once per frame
    void Update()
    {
        if (m_targetTrf != null)
        {
            Move();
        }
    }
    void CalcScales()
    {
        m_scales = new List<float>();
        for (int i = 0; i < ChangeLevels.Count-1; i++)
        {
            // Levels 0 and 10 give 120 / 64 / 10 = 0.1875 units of background per unit of camera.
            float scale = 120.0f / 64.0f  / (ChangeLevels[i + 1] - ChangeLevels[i]);
            m_scales.Add(scale);
        }
        // The last segment always uses 120 / 1920 = 0.0625, whatever its levels are.
        m_scales.Add( 120.0f / 1920.0f); 
    }
    void Move()
    {
        m_pos = transform.position;
        // A layer not listed here keeps the previous m_index, which starts at 0.
        switch (ThemeManager.Instance.CrtBGLayer)
        {
            case BGLayer.BG_Ground:
                m_index = 0;
                break;
            case BGLayer.BG_Island:
                m_index = 1;
                break;
            case BGLayer.BG_Block:
                m_index = 2;
                break;
        }
        // Level 10 with the default −30.5 gives −30.5 − 3840 = −3870.5.
        m_realOffset = m_fixedOffset - ChangeLevels[m_index] * 384;
        // Camera Y 4000 at rate 0.1875 gives (4000 − 3870.5) × 0.1875 ≈ 24.3.
        m_pos.y = (m_targetTrf.position.y + m_realOffset) * m_scales[m_index];
        // Each segment starts 720 units above the previous one, so index 1 turns 24.3 into 744.3.
        m_pos.y += 720 * m_index;
        transform.position = m_pos;
    }
}
