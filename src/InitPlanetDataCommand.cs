/// <summary>
/// 初始化星球数据
/// </summary>
public class InitPlanetDataCommand : Command
{
    public void Execute()
    {
        PlanetModel planetModel = ObjectManager.MyPlanetModel;
        // A run starts with no map queued; the map request sent after entering the planet fills
        // the queue again, so levels left from the previous run are not played.
        planetModel.NetLevelIDs.Clear();
        // Puts the player's model back to the start of a run (position, state, score, coins,
        // letters, level group) with the avatar in use.
        planetModel.Init();
    }
}
