/*
 * Sets the time scale back to normal, then raises the game-over event with no arguments.
 */
using UnityEngine;

public class ExitJumpingCommand : Command
{
    public void Execute()
    {
        Time.timeScale = 1;

        RaiseEvent(NotifyEventTypes.GameOver.ToString(), null);
    }
}
