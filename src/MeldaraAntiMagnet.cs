/*
 * While an "Item" collider stays inside this trigger, passes the vector from the item to this
 * object, with z set to 0, to the item's TriggerAnitMagnet.
 */
using UnityEngine;

public class MeldaraAntiMagnet : MonoBehaviour
{
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.CompareTag ("Item")) {
			// The ItemView sits on the parent of the collider, not on the collider itself.
			GameObject itemObj = other.transform.parent.gameObject;
			ItemView itemView = itemObj.GetComponent <ItemView> ();
			Vector3 dir = transform.position - other.transform.position;
			dir.z = 0;
			itemView.TriggerAnitMagnet (dir);
		}
	}
}
