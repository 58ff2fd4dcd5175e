/*
 * Landing on a cloud puts the character in Stand, zeroes vertical and spring speed and sets
 * gravity back to 500, undoing the lower gravity set by a glide.
 */
using UnityEngine;

public class StandAbility : BaseAbility {

	#region Constructors
	public StandAbility():base(){

	}
	#endregion

	#region Event Handlers
	void EventHitPhyItemHandle(NotifyArgs e){
		PhyItemArgs args = e as PhyItemArgs;
		PhyItemView phyItemView = args.TargetView;
		PhyItemModel phyItemModel = phyItemView.PhyItemModel;
		// Runs on every cloud hit whatever the current state, so touching a cloud cuts a rising
		// jump short.
		if(phyItemModel.Type == PhyItemTypes.Cloud){
			Stand();
		}
	}
	#endregion 

	#region Methods
	void Stand(){
		m_meldaraModel.State = MeldaraStates.Stand;
		m_meldaraModel.SpringSpeed = Vector3.zero;
		m_meldaraModel.MovingSpeed.y = 0;
		m_meldaraModel.Gravity = 500;
	}

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitPhyItemHandle));
	}
	#endregion
}
