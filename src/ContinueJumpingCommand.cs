/*
 * Resumes the game by setting the time scale back to normal.
 */
using UnityEngine;

public class ContinueJumpingCommand : Command
{
    public void Execute()
    {
        Time.timeScale = 1;
    }
}
