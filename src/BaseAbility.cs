/*
 * Holds the shared MeldaraModel that handlers read and write; Init must be called before any
 * subscribed event arrives.
 */
using UnityEngine;

public abstract class BaseAbility : Ability {

	#region Fields
	protected MeldaraModel m_meldaraModel;
	#endregion

	#region Constructors
	protected BaseAbility():base(){
	}
	#endregion

	#region Methods
	public virtual void Init(MeldaraModel meldaraModel){
		m_meldaraModel = meldaraModel;
	}
	#endregion
}
