/*
 * Starts a jump on a press while standing: state Jump, gravity 500, upward speed 400. Releasing
 * while still in Jump moves to DJumpReady, one of the states DoubleJumpAbility needs before a
 * mid-air press.
 */
using UnityEngine;

public class JumpAbility : BaseAbility {

	#region Constructors
	public JumpAbility():base(){

	}
	#endregion

	#region Event Handlers
	void OperatePressDownHandle(NotifyArgs e){
		if(m_meldaraModel.State == MeldaraStates.Stand){
			Jump();
		}
	}

	public override void Init(MeldaraModel meldaraModel){
		base.Init(meldaraModel);
	}

	void OperatePressUpHandle(NotifyArgs e){
		if(m_meldaraModel.State == MeldaraStates.Jump){
			m_meldaraModel.State = MeldaraStates.DJumpReady;
		}
	}
	#endregion 

	#region Methods
	void Jump(){
		m_meldaraModel.State = MeldaraStates.Jump;
		m_meldaraModel.Gravity = 500;
		m_meldaraModel.MovingSpeed.y = 400;
		// With SuperJump, EventUseHighJump is raised and 160 is added, so the jump starts at 560
		// instead of 400.
		if(m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump)){
            RaiseEvent(NotifyEventTypes.EventUseHighJump.ToString(), null);
		}
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump)) {
			m_meldaraModel.MovingSpeed.y += 160;
		}

    }

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressDownHandle));
		
		AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressUpHandle));
	}
	#endregion
}
