/*
 * Starts a run in this order: normal time scale, task choice, planet data, the chosen boosts,
 * entering the main game, and then a request for map "1".
 */
using UnityEngine;

public class StartJumpingCommand : Command
{
    public void Execute(ChooseData chooseData)
    {
        Time.timeScale = 1;
        new ChooseTaskCommand().Execute();
        new InitPlanetDataCommand().Execute();
        new ChoooseBoostCommand().Excute(chooseData.BoostIDs);
        
        new EnterPlanetCommand().Execute();
        new GetMapCommand().Excute("1");
    }
}
