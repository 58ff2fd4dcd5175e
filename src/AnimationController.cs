/// <summary>
/// Implements IAnimationManager, but PlayAnimation and StopAnimation both have empty bodies and do
/// nothing.
/// </summary>
public class AnimationController : View, IAnimationManager
{
    public void PlayAnimation()
    {
    }

    public void StopAnimation()
    {
    }
}
