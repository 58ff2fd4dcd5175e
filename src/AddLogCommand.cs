/// <summary>
/// Passes one logged record, unchanged, first to the achievement model and then to the task model.
/// </summary>
public class AddLogCommand : Command
{
    public void Execute(LogRecordTypes type, object value)
    {
        //每日任务与每日成就的量，两个统计到的量公用数据。
        ObjectManager.MyAchiModel.SumUp(type, value);
        ObjectManager.MyTaskModel.SumUp(type, value);
    }
}
