/*
 * When a Guide item is hit, reads the item's Value as a GuideTypes and shows that guide. Pet and
 * BONUS guides also set Stop until RestorationMovement clears it; Exit guides are skipped.
 */
using UnityEngine;

public class GuideAbility : BaseAbility {

	#region Fields
	float value;
	#endregion

	#region Constructors
	public GuideAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		if(args.TargetView.ItemModel.Type == ItemTypes.Guide){
			// The numeric Value is cast directly to the enum, so the item's Value must hold a
			// GuideTypes value.
			GuideTypes type = (GuideTypes)(args.TargetView.ItemModel.Value);
			if(type != GuideTypes.Exit){
				if(type == GuideTypes.Pet || type == GuideTypes.BONUS){
					m_meldaraModel.Stop = true;
				}
				GuidesManager.Instance.ShowGuide(type);
			}
		}
	}

	void RestorationMovementHandle(NotifyArgs e){
		m_meldaraModel.Stop = false;
	}

	#endregion

	#region Methods
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitItemHandle));

		AddEventHandler(NotifyEventTypes.RestorationMovement.ToString(),
		                new NotifyManager.StandardDelegate(RestorationMovementHandle));
	}
	#endregion
}
