/*
 * While an "Item" collider stays inside this trigger, passes the vector from the item to this
 * object, with z set to 0, to the item's TriggerMagnet.
 */
using UnityEngine;

public class MeldaraMagnet : MonoBehaviour
{
	void OnTriggerStay (Collider other)
	{
		Transform otherTransform = other.transform;
		if (other.gameObject.CompareTag ("Item")) {
			GameObject itemObj = otherTransform.parent.gameObject;
			ItemView itemView = itemObj.GetComponent <ItemView> ();

			Vector3 dir = transform.position - otherTransform.position;
			// Setting z to zero keeps the direction in the XY plane, whatever the depth of the two
			// objects.
			dir.z = 0;
			itemView.TriggerMagnet (dir);
		}
	}
}
