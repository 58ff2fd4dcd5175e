/// <summary>
/// 离子小子初始化场景
/// </summary>
public class InitMeldaraCommand:Command
{
    public void Execute()
    {
        // Creates the Meldara model only once; later calls keep the existing instance.
        if (!ObjectManager.IsExitObject("Meldara"))
        {
            MeldaraModel meldaraModel = new MeldaraModel();
            meldaraModel.Init();
            ObjectManager.AddObject(meldaraModel, "Meldara");
        }
    }
}
