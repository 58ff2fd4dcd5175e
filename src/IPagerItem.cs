/*
 * An item of a paged list, passed to PageItemSelectedHandler when it is selected.
 */
public interface IPagerItem
{
}
