/*
 * On EventDropBegin, moves the model from Stand to Drop and ignores the event in every other
 * state; DoubleJumpAbility accepts Drop as a state it can jump from.
 */
using UnityEngine;

public class DropAbility : BaseAbility {

	#region Constructors
	public DropAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventDropBeginHandle(NotifyArgs e){
		if(m_meldaraModel.State == MeldaraStates.Stand){
			Drop();
		}
	}
	#endregion 

	#region Methods
	void Drop(){
		m_meldaraModel.State = MeldaraStates.Drop;
	}

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventDropBegin.ToString(),
		                new NotifyManager.StandardDelegate(EventDropBeginHandle));
	}
	#endregion
}
