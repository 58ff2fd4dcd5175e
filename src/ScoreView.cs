/// <summary>
///     ScoreView.cs
/// </summary>
public class ScoreView : ItemMovView
{
    protected override void HideSelfWithEffect()
    {
        base.HideSelfWithEffect();
        // Only scores of 25 or more get floating text, after the base sound and hide sequence
        // starts.
        if (ItemModel.Value >= 25)
        {
            TextFactory.Instance.ShowTextEffect(ItemModel.Value, transform.position, EffectTypes.EffectScore);
        }
    }
}
