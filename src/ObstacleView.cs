/*
 * An obstacle that raises a warning at its x position when it is placed, and withdraws the warning
 * the first time it becomes visible. Triggering plays Attack and then the queued Idle on the first
 * model.
 */
using UnityEngine;

public class ObstacleView : PhyItemView
{
	private EventWarningArgs m_warningArgs;
	public override void InitModel (PhyItemModel phyItemModel)
	{
		base.InitModel (phyItemModel);
	}

	public override void SetPos (Vector3 pos)
	{
		base.SetPos (pos);
		// The x position is cut to an int. A new args object is made for each placement, so the
		// hide event carries the same object as the show event.
		m_warningArgs = new EventWarningArgs () {PosX = (int)MyTransform.position.x};
		RaiseEvent (NotifyEventTypes.EventShowWarning.ToString (), m_warningArgs);
	}

	public override void OnTrigger ()
	{
		if (Mods.Length > 0) {
			Mods [0].animation.Play ("Attack");
			Mods [0].animation.PlayQueued ("Idle");
		}
	}

	void OnBecameVisible ()
	{
		// OnBecameVisible can fire again. Clearing the args makes the hide event fire only once
		// per placement.
		if (m_warningArgs != null) {
			RaiseEvent (NotifyEventTypes.EventHideWarning.ToString (), m_warningArgs);
			m_warningArgs = null;
		}
	}
}
