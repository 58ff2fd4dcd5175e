/// <summary>
/// Adds the given experience points directly to the player's package model.
/// </summary>
class AddExpCommand : Command
{
    public void Execute(int expCount)
    {
        ObjectManager.MyPkgModel.AddExp(expCount);
    }
}
