/*
 * Grants AntiMagnet for a number of levels, from an AntiMagnet item's Duration or from boost
 * 2001004, whose duration comes from config. Magnet is removed first. The effect ends by distance,
 * on fever entry or on theme change, and each ending raises EventItemLose.
 */
using UnityEngine;

public class LevelsAnitMagnetAbility : LevelsAbility {
	
	#region Constructors
	public LevelsAnitMagnetAbility():base(){
	}
	#endregion
	
	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		
		ItemArgs itemArgs = e as ItemArgs;
		ItemModel itemModel = itemArgs.TargetView.ItemModel;
		if(itemModel.Type == ItemTypes.AntiMagnet){
			Gain(itemModel.Duration, m_meldaraModel.PosLevel);
		}
	}

	void OperateBoostHandle(NotifyArgs e){
		
		BoostArgs args = e as BoostArgs;
		// The boost's length is read from the config entry for item 2001004 rather than fixed
		// here.
		if(args.BoostID == 2001004){
			int duration = ConfigManager.Instance.GetItemByID(2001004).Duration;
			Gain(duration, m_meldaraModel.PosLevel);
		}
	}

	/// <summary>
	/// Calls Lose without resetting m_beginlevel, so the distance check in LevelsAbility keeps
	/// running and can call Lose again later.
	/// </summary>
	void AnitMagnetHideHandle(NotifyArgs e){
		Lose();
	}
	#endregion 
	
	#region Methods
	protected override void Gain(int totalLevel, int crtLevel){
		base.Gain(totalLevel, crtLevel);
		// Magnet is removed when AntiMagnet starts so the two never stay on together; Lose does
		// not restore Magnet.
		m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.Magnet);
		m_meldaraModel.AddAdditonState(MeldaraAdditionState.AntiMagnet);
		RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs{Type = ItemTypes.AntiMagnet});
	}

	protected override void Lose(){
		m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.AntiMagnet);
		RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs{Type = ItemTypes.AntiMagnet});
	}

	protected override void RegistEventHandler(){
		// The base registration subscribes the level-distance check; without it the effect would
		// only end on fever or theme change.
		base.RegistEventHandler();
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitItemHandle));
		AddEventHandler(NotifyEventTypes.OperateBoost.ToString(),
		                new NotifyManager.StandardDelegate(OperateBoostHandle));
		AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(),
		                new NotifyManager.StandardDelegate(AnitMagnetHideHandle));
		AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(),
		                new NotifyManager.StandardDelegate(AnitMagnetHideHandle));
	}
	#endregion
}
