/// <summary>
/// Advert kinds, the Type column of the advert config; same numbers as PropagandaType.
/// </summary>
public enum ADType
{
    Avatar = 1,
    Growing = 2,
    Pet = 3,
}
