/*
 * Grants SuperGravity for a number of levels, from an IronBall item's Duration or for 10 levels
 * from boost 2001005. The effect ends by distance, on fever entry or when a theme change is being
 * prepared.
 */
using UnityEngine;

public class LevelsSuperGravityAbility : LevelsAbility {
	
	#region Constructors
	public LevelsSuperGravityAbility():base(){
	}
	#endregion
	
	#region Event Handlers
	void EventHitItemHandle(NotifyArgs e){
		
		ItemArgs itemArgs = e as ItemArgs;
		ItemModel itemModel = itemArgs.TargetView.ItemModel;
		if(itemModel.Type == ItemTypes.IronBall){
			Gain(itemModel.Duration, m_meldaraModel.PosLevel);
		}
	}

	void OperateBoostHandle(NotifyArgs e){
		BoostArgs args = e as BoostArgs;
		if(args.BoostID == 2001005){
			// The boost length is fixed here at 10 rather than read from config.
			Gain(10, m_meldaraModel.PosLevel);
		}
	}
	
	void ItemHideHandle(NotifyArgs e){
		Lose();
	}
	#endregion 
	
	#region Methods
	/// <summary>
	/// Gaining again while active restarts the count from the current level with the new length,
	/// because base.Gain overwrites both fields.
	/// </summary>
	protected override void Gain(int totalLevel, int crtLevel){
		base.Gain(totalLevel, crtLevel);
		m_meldaraModel.AddAdditonState(MeldaraAdditionState.SuperGravity);
		RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs{Type = ItemTypes.IronBall});
	}
	
	protected override void Lose(){
		m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.SuperGravity);
		RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs{Type = ItemTypes.IronBall});
	}
	
	protected override void RegistEventHandler(){
		base.RegistEventHandler();
		AddEventHandler(NotifyEventTypes.OperateBoost.ToString(),
		                new NotifyManager.StandardDelegate(OperateBoostHandle));
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitItemHandle));
		AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(),
		                new NotifyManager.StandardDelegate(ItemHideHandle));
		// Ends on EventPrepareTheme, while the anti-magnet ends on EventChangeTheme.
		AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(),
		                new NotifyManager.StandardDelegate(ItemHideHandle));
	}
	#endregion
}
