/*
 * Gives the Paratrooper a glide. After a drop has begun, a press in DJumpReady or Spring starts
 * the glide, as does a drop that starts during Jump, or during Spring while the button is held.
 * Gliding halves vertical speed, lowers gravity to 150 and sets state Glide; releasing ends it
 * with gravity back at 500.
 */
using UnityEngine;

public class GlideAbility : BaseAbility {

	#region Fields
	/// <summary>
	/// Set by EventDropBegin and cleared only when a glide starts, so a later press can still start
	/// a glide after a drop that did not glide.
	/// </summary>
	bool m_isDrop;
	/// <summary>
	/// True while input is held, so a drop that begins during Spring glides at once only when the
	/// button is already down.
	/// </summary>
	bool m_isPress;
	#endregion

	#region Constructors
	public GlideAbility():base(){

	}
	#endregion 

	#region Event Handlers
	void EventDropBeginHandle(NotifyArgs e){
		m_isDrop = true;
		if(m_meldaraModel.Type == MeldaraTypes.Paratrooper){
			if(m_meldaraModel.State == MeldaraStates.Jump
			   || (m_meldaraModel.State == MeldaraStates.Spring && m_isPress)){
				Glide();
			}
		}
	}
	
	void OperatePressDownHandle(NotifyArgs e){
		if(m_isDrop && m_meldaraModel.Type == MeldaraTypes.Paratrooper){
			if(m_meldaraModel.State == MeldaraStates.DJumpReady
			   || m_meldaraModel.State == MeldaraStates.Spring){
				Glide();
			}
		}

		m_isPress = true;
	}
	
	void OperatePressUpHandle(NotifyArgs e){
		m_isPress = false;
		if(m_meldaraModel.State == MeldaraStates.Glide){
			GlideEnd();
		}
	}
	#endregion

	#region Methods
	void Glide(){
		m_isDrop = false;
		// Example: rising at 300 becomes 150, and falling at -200 becomes -100, so a fall is
		// slowed too.
		m_meldaraModel.MovingSpeed.y *= 0.5f;
		m_meldaraModel.Gravity = 150;
		m_meldaraModel.State = MeldaraStates.Glide;
	}

	void GlideEnd(){
		m_meldaraModel.State = MeldaraStates.GlideEnd;
		m_meldaraModel.Gravity = 500;
	}
	
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventDropBegin.ToString(),
		                new NotifyManager.StandardDelegate(EventDropBeginHandle));
		
		AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressDownHandle));

		AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(),
		                new NotifyManager.StandardDelegate(OperatePressUpHandle));
	}
	#endregion
}
