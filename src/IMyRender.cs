/*
 * Something that a view factory can show: it names the model (prefab) that shows it. PetModel is
 * the one that PetViewFactory takes.
 */
public interface IMyRender
{
    string AvatarName { get; }
}
