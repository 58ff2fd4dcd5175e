/*
 * Launches the character when it touches a spring or spring leaf. The spring model's SpeedAddX and
 * SpeedAddY are stored in SpringSpeed, and the vertical part becomes the new upward speed with
 * gravity 500 and state Spring.
 */
using UnityEngine;

public class SpringAbility : BaseAbility {

	#region Constructors
	public SpringAbility():base(){

	}
	#endregion

	#region Event Handlers
	void EventHitPhyItemHandle(NotifyArgs e){
		PhyItemArgs args = e as PhyItemArgs;
		PhyItemView phyItemView = args.TargetView;
		PhyItemModel phyItemModel = phyItemView.PhyItemModel;
        // Springs are ignored while rushing, struggling or in rescue, and in any state at or after
        // PrepareFeverTime in enum order.
        if (m_meldaraModel.State != MeldaraStates.Rush 
            && m_meldaraModel.State != MeldaraStates.Struggle && m_meldaraModel.State < MeldaraStates.PrepareFeverTime 
            && m_meldaraModel.State != MeldaraStates.Rescue) {
			if(phyItemModel.Type == PhyItemTypes.Spring){
				SpringModel model = phyItemModel as SpringModel; 
				// SpringSpeed.x is stored but not applied to MovingSpeed here; StandAbility zeroes
				// SpringSpeed on landing.
				m_meldaraModel.SpringSpeed.x = model.SpeedAddX;
				m_meldaraModel.SpringSpeed.y = model.SpeedAddY;
				Spring();
			}
			// Only SpringLeaf honours SuperJump: it raises EventUseHighJump and adds 160, so a
			// leaf with SpeedAddY 500 launches at 660.
			if(phyItemModel.Type == PhyItemTypes.SpringLeaf){
				SpringModel model = phyItemModel as SpringModel; 
				m_meldaraModel.SpringSpeed.x = model.SpeedAddX;
				m_meldaraModel.SpringSpeed.y = model.SpeedAddY;
				SpringLeaf();
			}
		}
	}
	#endregion 

	#region Methods
	void Spring(){
		m_meldaraModel.Gravity = 500;
		m_meldaraModel.MovingSpeed.y = m_meldaraModel.SpringSpeed.y;
		m_meldaraModel.State = MeldaraStates.Spring; 
	}

	void SpringLeaf(){
		m_meldaraModel.Gravity = 500;
		m_meldaraModel.MovingSpeed.y = m_meldaraModel.SpringSpeed.y;
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump)){ 
            RaiseEvent(NotifyEventTypes.EventUseHighJump.ToString(), null);
        }
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump)){
			m_meldaraModel.MovingSpeed.y += 160;
		}

        m_meldaraModel.State = MeldaraStates.Spring; 
	}

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitPhyItemHandle));
	}
	#endregion
}
