/*
 * Adds the Value of every hit Score item to the model's Score; items of other types on the shared
 * EventHitItem are ignored here.
 */
using UnityEngine;

public class ScoreAbility : BaseAbility {

	#region Constructors
	public ScoreAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		ItemView itemView = args.TargetView;
		ItemModel itemModel = itemView.ItemModel;
		if(itemModel.Type == ItemTypes.Score){
			m_meldaraModel.Score += itemModel.Value;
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
