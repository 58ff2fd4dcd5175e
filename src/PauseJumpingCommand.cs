/*
 * Freezes time, shows the pause notice, and stops the rocket sound if Meldara is rushing.
 */
using Common;
using UnityEngine;

public class PauseJumpingCommand : Command
{
    public void Execute()
    {
        Time.timeScale = 0;

        SceneManager.UINotice(UINoticeStatus.GamePause,string.Empty,string.Empty);
        if (ObjectManager.MyMeldaraModel.State == MeldaraStates.Rush)
        {
            AudioManager.Instance.Stop(AudioTypes.Rocket);
        }
    }

    //重新激活
    public void Retrograde()
    {
        // Only the rocket audio is restored here; the time scale is left for other code to
        // restore.
        if (ObjectManager.MyMeldaraModel.State == MeldaraStates.Rush)
        {
            AudioManager.Instance.Play(AudioTypes.Rocket);
        }
    }
}
