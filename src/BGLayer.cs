/// <summary>
/// Background layers of the theme camera. ThemeManager uses the value as the camera's culling
/// mask (layer 14 is always added), so each member is one layer bit, the three layers after 14.
/// Names must equal the names of the background objects.
/// </summary>
public enum BGLayer
{
    BG_Ground = 1 << 15,
    BG_Island = 1 << 16,
    BG_Block = 1 << 17,
}
