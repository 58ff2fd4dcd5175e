/*
 * Turns tilt input into horizontal speed: in steps while standing and proportionally in the air.
 * Tilt is ignored during PrepareFeverTime, PrepareTheme and OutFeverTime.
 */
using UnityEngine;

public class MovingAbility : BaseAbility {
    #region Constructors
    public MovingAbility():base(){
	}
	#endregion

	#region Event Handlers
	void OperateTiltHandle(NotifyArgs e){
		if(m_meldaraModel.State == MeldaraStates.PrepareFeverTime){
			return;
		}
		if(m_meldaraModel.State == MeldaraStates.PrepareTheme){
			return;
		}
		if(m_meldaraModel.State == MeldaraStates.OutFeverTime){
			return;
		}
        OperateTiltArgs args = e as OperateTiltArgs;
        // On a platform the speed snaps to 0, ±50 or ±100. Tilts in the gaps, such as 0.1 to 0.15
        // or 0.25 to 0.3, match nothing and keep the previous speed. Between -0.35 and -0.3 both
        // negative checks match, and the later one wins with -100.
        if (m_meldaraModel.State == MeldaraStates.Stand) {
            if (args.Value > 0.3f){
                m_meldaraModel.MovingSpeed.x = 100;
            }
            if (args.Value > 0.15f && args.Value < 0.25f){
                m_meldaraModel.MovingSpeed.x = 50;
            }
            if (args.Value > -0.1f && args.Value < 0.1f){
                m_meldaraModel.MovingSpeed.x = 0;
            }
            if (args.Value > -0.35f && args.Value < -0.15f){
                m_meldaraModel.MovingSpeed.x = -50;
            }
            if (args.Value < -0.3f){
                m_meldaraModel.MovingSpeed.x = -100;
            }
        } else {
            // In the air speed is tilt times 200, so a tilt of 0.4 gives 80.
            m_meldaraModel.MovingSpeed.x = args.Value * 200;
        }
	}
	#endregion 

	#region Methods
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.OperateTilt.ToString(),
		                new NotifyManager.StandardDelegate(OperateTiltHandle));
	}
	#endregion
}
