/// <summary>
/// Floating text effects; same numbers as TextLabel.EffectTypes (Clear 0, Coin 1, Score 2).
/// </summary>
public enum EffectTypes
{
    EffectClear = 0,
    EffectCoin = 1,
    EffectScore = 2,
}
