/*
 * Adds the Value of every hit Experience item to the model's Exp; items of other types on the
 * shared EventHitItem are left to other abilities.
 */
using UnityEngine;

public class ExperienceAbility : BaseAbility {

	#region Constructors
	public ExperienceAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		ItemView itemView = args.TargetView;
		ItemModel itemModel = itemView.ItemModel;
		if(itemModel.Type == ItemTypes.Experience){
			m_meldaraModel.Exp += itemModel.Value;
		}
	}
	#endregion 

	#region Methods
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitItemHandle));
	}
	#endregion
}
