/// <summary>
/// Starts the guide. It initializes the planet data, enters the main game, replaces the queued
/// level IDs with ten fixed ones, and raises the event that opens the guiders UI.
/// </summary>
public class StartGuideCommand:Command
{
    public void Execute()
    {
        new InitPlanetDataCommand().Execute();
        new EnterPlanetCommand().Execute();

        // Clearing the queue first leaves it holding only these ten IDs, which come out first in,
        // first out, from 00101 to 00110.
        ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00101");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00102");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00103");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00104");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00105");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00106");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00107");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00108");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00109");
        ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue("00110");

        RaiseEvent(NotifyEventTypes.UIOpenGuiders.ToString(), null);
    }
}
