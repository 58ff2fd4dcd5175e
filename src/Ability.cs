/*
 * Base of all abilities: its constructor calls the subclass's RegistEventHandler, so handlers are
 * subscribed as soon as an ability is created.
 */
using UnityEngine;

public abstract class Ability : Notifier {

	#region Fields
	protected bool m_isActive;
	#endregion

	#region Constructors
	public Ability(){
		RegistEventHandler();
	}
	#endregion

	#region Methods
	protected abstract void RegistEventHandler();

	public virtual void Activate(){
		m_isActive = true;
	}
	
	public virtual void Unactivate(){
		m_isActive = false;
	}
	#endregion
}
