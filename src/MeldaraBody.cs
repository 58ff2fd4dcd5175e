/*
 * Turns trigger contacts into item events. Entering an "Item" collider calls TriggerEnter on the
 * parent ItemView and raises EventHitItem. Entering a "PhyItem" collider calls OnTrigger on the
 * parent PhyItemView and raises EventHitPhyItem. Leaving a "PhyItem" collider raises
 * EventExitPhyItem.
 */
using UnityEngine;

public class MeldaraBody : MonoBehaviour
{
	/// <summary>
	/// One args object of each kind is reused for every event, so a handler that keeps it sees
	/// TargetView overwritten by the next contact.
	/// </summary>
	private PhyItemArgs m_phyItemArgs = new PhyItemArgs ();
	private ItemArgs m_itemArgs = new ItemArgs ();
	
	void OnTriggerEnter (Collider other)
	{
		// Read before the tag check; a collider without a parent gives null here.
		GameObject obj = other.transform.parent != null ? other.transform.parent.gameObject : null;

		if (other.gameObject.CompareTag ("Item")) {
			ItemView itemView = obj.GetComponent <ItemView> ();
			itemView.TriggerEnter ();

			m_itemArgs.TargetView = itemView;
			// Enum.GetName gives the same member name that ToString gives on the exit event.
			NotifyManager.RaiseEvent (System.Enum.GetName (typeof(NotifyEventTypes), 
				NotifyEventTypes.EventHitItem), 
				m_itemArgs);
		}

		if (other.gameObject.CompareTag ("PhyItem")) {
			PhyItemView phyItemView = obj.GetComponent <PhyItemView> ();
			// OnTrigger runs before the event is raised, so the item reacts before any listener
			// does.
			phyItemView.OnTrigger ();

			m_phyItemArgs.TargetView = phyItemView;
			NotifyManager.RaiseEvent (System.Enum.GetName (typeof(NotifyEventTypes), 
				NotifyEventTypes.EventHitPhyItem), 
				m_phyItemArgs);
		}
	}

	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.CompareTag ("Item")) {
			
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.CompareTag ("PhyItem")) {
			PhyItemView phyItemView = other.transform.parent.gameObject.GetComponent <PhyItemView> ();

			m_phyItemArgs.TargetView = phyItemView;
			NotifyManager.RaiseEvent (NotifyEventTypes.EventExitPhyItem.ToString (), 
															   m_phyItemArgs);
		}
	}
}
