/*
 * Scrolls the main texture's UV offset at a constant rate on both axes, but only while the
 * renderer is visible.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour
{
    public float scrollSpeedX = 0.1f;
    public float scrollSpeedY = 0.1f;

    private Vector2 m_offset = Vector2.zero;

    void Update()
    {
        if (!this.renderer.isVisible)
        {
            // When the object is not visible, the offset stops advancing, so scrolling resumes
            // from the same point later.
            return;
        }
        m_offset.x += Time.deltaTime * scrollSpeedX;
        m_offset.y += Time.deltaTime * scrollSpeedY;

        // Each offset is kept within about -1 to 1: at speed 0.1, an x of 0.98 plus a step of 0.07
        // reaches 1.05 and wraps to 0.05, which looks the same on a repeating texture.
        if (m_offset.x > 1)
        {
            m_offset.x--;
        }
        if (m_offset.y > 1)
        {
            m_offset.y--;
        }
        if (m_offset.x < -1)
        {
            m_offset.x++;
        }
        if (m_offset.y < -1)
        {
            m_offset.y++;
        }
        
        this.renderer.material.SetTextureOffset("_MainTex", m_offset);
    }
}
