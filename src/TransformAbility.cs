/*
 * Changes the character type when a transform item is hit or a boost is used, and sets Life to 2
 * for Ninja, Paratrooper, RocketMan and Magician, or 1 for DeathWarrior.
 */
using UnityEngine;

public class TransformAbility : BaseAbility {

	#region Constructors
	public TransformAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		ItemView itemView = args.TargetView;
		ItemModel itemModel = itemView.ItemModel;
		// Every hit item is passed to Gain; types without a case there are ignored.
		Gain(itemModel.Type);
	}

	void EventOperateBoostHandle(NotifyArgs e){
		BoostArgs args = e as BoostArgs;
		// The boost ID is cast directly to ItemTypes, so a boost transforms only when its ID
		// equals the numeric value of a handled item type.
		Gain((ItemTypes)args.BoostID);
	}
	#endregion 

	#region Methods
	/// <summary>
	/// Life is assigned, not added, so a second transform replaces the life that was left.
	/// </summary>
	void Gain(ItemTypes type){
		switch (type) {
		case ItemTypes.Ninja:
			m_meldaraModel.Type = MeldaraTypes.Ninja;
			m_meldaraModel.Life = 2;
			break;
		case ItemTypes.Paratrooper:
			m_meldaraModel.Type = MeldaraTypes.Paratrooper;
			m_meldaraModel.Life = 2;
			break;
		case ItemTypes.RocketMan:
			m_meldaraModel.Type = MeldaraTypes.RocketMan;
			m_meldaraModel.Life = 2;
			break;
		case ItemTypes.Magician:
			m_meldaraModel.Type = MeldaraTypes.Magician;
			m_meldaraModel.Life = 2;
			break;
		case ItemTypes.DeathWarrior:
			m_meldaraModel.Type = MeldaraTypes.DeathWarrior;
			m_meldaraModel.Life = 1;
			break;
		}
	}

	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitItemHandle));

		AddEventHandler(NotifyEventTypes.OperateBoost.ToString(),
		                new NotifyManager.StandardDelegate(EventOperateBoostHandle));
	}
	#endregion
}
