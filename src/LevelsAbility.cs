/*
 * Base for power-ups that last for a number of height levels. Gain records the starting PosLevel
 * and the length, and on each position change Lose is called once the character has climbed that
 * far.
 */
using UnityEngine;

public abstract class LevelsAbility : Ability {
	
	#region Fields
	protected int m_beginlevel;
	protected int m_totalLevel; 
	protected MeldaraModel m_meldaraModel;
	#endregion

	#region Constructors
	protected LevelsAbility():base(){
	}
	#endregion

	#region Methods
	public void Init(MeldaraModel meldaraModel){
		m_meldaraModel = meldaraModel;
		m_beginlevel = 0;
	}

	protected virtual void Gain(int totalLevel, int crtLevel){
		m_totalLevel = totalLevel;
		m_beginlevel = crtLevel;
	}

	protected abstract void Lose();
	#endregion

	#region Event Handlers
	void EventMeldaraPosChangeHandle(NotifyArgs e){
		// A start level of 0 means no power-up is active, so one gained at PosLevel 0 never runs
		// out by distance.
		if(m_beginlevel == 0){
			return;
		}
		// Example: gained at level 12 for 10 levels, Lose runs when PosLevel reaches 22, and the
		// start is reset to 0.
		if(m_meldaraModel.PosLevel - m_beginlevel >= m_totalLevel){ 
			Lose();
			m_beginlevel = 0;
		}
	}
	#endregion

	#region Methods Override
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventMeldaraPosChange.ToString(),
		                new NotifyManager.StandardDelegate(EventMeldaraPosChangeHandle));
	}
	#endregion
}
