/*
 * Lets Ninja, RocketMan and Magician jump again in mid-air. A press in DJumpReady, Drop or Spring
 * sets the state to DJump with upward speed 400, and releasing moves DJump to TJumpReady.
 */
using UnityEngine;

public class DoubleJumpAbility : BaseAbility {

	#region Constructors
	public DoubleJumpAbility():base(){
	}
	#endregion

	#region Event Handlers
	void OperatePressDownHandle(NotifyArgs e){
		switch (m_meldaraModel.Type) {
		case MeldaraTypes.Ninja:
        case MeldaraTypes.RocketMan:
        case MeldaraTypes.Magician:
			// Paratrooper and the other types fall through the switch unchanged; GlideAbility
			// handles presses for Paratrooper.
			if(m_meldaraModel.State == MeldaraStates.DJumpReady
			   || m_meldaraModel.State == MeldaraStates.Drop
			   || m_meldaraModel.State == MeldaraStates.Spring){
				DoubleJump();
			}
			break;
		}
	}

	void OperatePressUpHandle(NotifyArgs e){
		if(m_meldaraModel.State == MeldaraStates.DJump){
			m_meldaraModel.State = MeldaraStates.TJumpReady;
		}
	}
	#endregion 

	#region Methods
	void DoubleJump(){
		AudioManager.Instance.Play(AudioTypes.DTJump);
		m_meldaraModel.State = MeldaraStates.DJump;
		// Vertical speed is overwritten rather than added to, so a double jump always starts at
		// 400, however fast the fall was.
		m_meldaraModel.MovingSpeed.y = 400;
	}

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressDownHandle));

		AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressUpHandle));
	}

	#endregion
}
