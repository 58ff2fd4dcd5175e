/*
 * Coin pickups run the base pickup sound and hide sequence, then float their value as text when it
 * reaches 15 or more.
 */
using UnityEngine;

/// <summary>
///     CoinView.cs
/// </summary>
public class CoinView : ItemMovView
{
    protected override void HideSelfWithEffect()
    {
        base.HideSelfWithEffect();
        if (ItemModel.Value >= 15)
        {
            TextFactory.Instance.ShowTextEffect(ItemModel.Value, transform.position, EffectTypes.EffectCoin);
        }
    }
}
