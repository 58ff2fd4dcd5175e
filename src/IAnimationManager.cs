/*
 * An object whose animation can be played and stopped from outside, as Camera3DView does.
 */
public interface IAnimationManager
{
    void PlayAnimation();

    void StopAnimation();
}
