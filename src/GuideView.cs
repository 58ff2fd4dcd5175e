using UnityEngine;

/// <summary>
///     GuideView.cs
/// </summary>
public class GuideView : ItemMovView
{
    /// <summary>
    /// Overrides the base so that no sound plays, no group is notified, and the object is not
    /// pooled. The object is only deactivated.
    /// </summary>
    protected override void HideSelfWithEffect()
    {
        //吃道具的时候 消失
        gameObject.SetActive(false);
    }
}
