/*
 * Keeps the model's FanViews in step with the fans the character touches: a fan is added when
 * touched and removed when left. The whole collection is cleared when fever ends or a theme change
 * finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FanAbility : BaseAbility {

	#region Constructors
	public FanAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitPhyItemHandle(NotifyArgs e){
		PhyItemArgs args = e as PhyItemArgs;
		// The state check uses enum order, so fans are not added while rushing or in any state at
		// or after PrepareFeverTime. An exit still removes them whatever the state.
		if(args.TargetView.PhyItemModel.Type == PhyItemTypes.Fan 
		   && m_meldaraModel.State != MeldaraStates.Rush 
		   && m_meldaraModel.State < MeldaraStates.PrepareFeverTime){
			m_meldaraModel.FanViews.Add(args.TargetView as FanView);
		}
	}

	void EventExitPhyItemHandle(NotifyArgs e){
		PhyItemArgs args = e as PhyItemArgs;
		if(args.TargetView.PhyItemModel.Type == PhyItemTypes.Fan){
			m_meldaraModel.FanViews.Remove(args.TargetView as FanView);
		}
	}
	
	/// <summary>
	/// Empties the collection on EventFeverExit and EventChangeThemeOK even if exit events for
	/// those fans have not arrived.
	/// </summary>
	void ClearFanHandle(NotifyArgs e){
		m_meldaraModel.FanViews.Clear();
	}
	#endregion 

	#region Methods
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitPhyItemHandle));
		
		AddEventHandler(NotifyEventTypes.EventExitPhyItem.ToString(),
		                new NotifyManager.StandardDelegate(EventExitPhyItemHandle));
		
		AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(),
		                new NotifyManager.StandardDelegate(ClearFanHandle));

		AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(),
		                new NotifyManager.StandardDelegate(ClearFanHandle));
	}
	#endregion
}
