/// <summary>
/// Asks the achievement model to sort its achievement data again.
/// </summary>
public class SortAchiCommand : Command
{
    public void Execute()
    {
        ObjectManager.MyAchiModel.SortAchiDatas();
    }
}
