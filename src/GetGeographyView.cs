/*
 * Both buttons only hide this panel.
 */
using UnityEngine;

public class GetGeographyView : MonoBehaviour {
	void OnCancelButton(){
	gameObject.SetActive(false);
	}
	void OnOKButton(){
	gameObject.SetActive(false);
	}
}
