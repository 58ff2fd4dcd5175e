/*
 * Items that follow magnets. TriggerMagnet moves the item along the given direction and
 * TriggerAnitMagnet moves it against it, both at 150 units per second scaled by frame time.
 */
using UnityEngine;

/// <summary>
///     ItemMovView.cs
/// </summary>
public abstract class ItemMovView : ItemView
{
    private float m_itemMovSpeed = 150;
    public override void TriggerMagnet(Vector3 direction)
    {
        Vector3 theMov = Vector3.Normalize(direction) * m_itemMovSpeed * Time.deltaTime;
        MyTransform.position += theMov;
    }

    public override void TriggerAnitMagnet(Vector3 direction)
    {
        Vector3 theMov = Vector3.Normalize(direction) * m_itemMovSpeed * Time.deltaTime;
        MyTransform.position -= theMov;
    }
}
