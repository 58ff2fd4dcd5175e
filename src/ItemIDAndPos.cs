/// <summary>
/// One child of an item group in the level editor: its item ID and its offset in the group.
/// </summary>
public class ItemIDAndPos
{
    public string ID;
    public float X;
    public float Y;
}
