/*
 * When the object starts, it sets IsGuide on the shared player model, marking the run as being in
 * guide mode.
 */
using UnityEngine;

/// <summary>
///     GuideClickTriggerValidate.cs
/// </summary>
public class GuideClickTriggerValidate : View
{
    public Collider collider;
    #region MonoBehaviour

    void Start()
    {
        InvisiablePet();
    }

    #endregion

    private void InvisiablePet()
    {
        ObjectManager.MyMeldaraModel.IsGuide = true;
    }

}
