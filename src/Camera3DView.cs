/// <summary>
/// Drives a camera and one of two animation controllers from notify events. Start registers
/// handlers for PlayAnimation and StopAnimation. A play event picks LevelUp or NumberOne by
/// animation type, stores it in m_AniType, enables the camera and plays it. A stop event disables
/// the camera and stops the stored controller, so a stop only reaches a controller chosen by an
/// earlier play.
/// </summary>
public class Camera3DView : View
{
    public AnimationController LevelUp;
    public AnimationController NumberOne;

    private IAnimationManager m_AniType;
    // Use this for initialization
    private void Start()
    {
        this.RegisterEventHandle();
    }

    #region private methods
    private void PlayAnimation(NotifyArgs args)
    {
        PlayAnimationEventArgs ret = (PlayAnimationEventArgs)args;
        switch (ret.AnimationType)
        {
            case Animation_Type.LevelUpAnimation:
                this.m_AniType = LevelUp;
                break;
            case Animation_Type.NumberOneAnimation:
                this.m_AniType = NumberOne;
                break;
            // An unmatched type keeps the previously stored controller and plays it again.
            default:
                break;
        }

        this.AnimationControl(true, this.m_AniType);
    }

    private void StopAnimation(NotifyArgs args)
    {
        this.AnimationControl(false, this.m_AniType);
    }

    public void AnimationControl(bool IsEnable,IAnimationManager AniController)
    {
        this.camera.enabled = IsEnable;

        if (IsEnable)
        {
            AniController.PlayAnimation();
        }
        else
        { 
            AniController.StopAnimation();
        }
    }

    private void RegisterEventHandle()
    {
        this.AddEventHandler(NotifyEventTypes.PlayAnimation.ToString(), this.PlayAnimation);
        this.AddEventHandler(NotifyEventTypes.StopAnimation.ToString(), this.StopAnimation);
    }

    #endregion
}
