/*
 * Coin item: shared item config setup, then type Coin.
 */
using UnityEngine;

////金币
public class CoinModel : ItemModel
{
    public CoinModel()
    {
    }

    public override void InitData(ItemData data)
    {
        base.InitData(data);
        m_type = ItemTypes.Coin;
    }
}
