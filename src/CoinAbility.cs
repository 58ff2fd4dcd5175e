/*
 * Adds a hit coin item's Value to the model's Coin total; items of other types arriving on the
 * same EventHitItem are ignored here.
 */
using UnityEngine;

public class CoinAbility : BaseAbility {

	#region Constructors
	public CoinAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		ItemView itemView = args.TargetView;
		ItemModel itemModel = itemView.ItemModel;
		if(itemModel.Type == ItemTypes.Coin){
			m_meldaraModel.Coin += itemModel.Value;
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
