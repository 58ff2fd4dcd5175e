/// <summary>
/// Thousands-blocks of item IDs (id / 1000). ItemDrop is the item-group block (2007xxx).
/// </summary>
public enum ItemCategory
{
    ItemDrop = 2007,
}
