/*
 * Sets the UI camera's orthographic size at Start to height / width × 0.5625, so a 1080 × 1920
 * portrait screen gets exactly 1.0 and taller screens get more.
 */
using UnityEngine;

public class CameraUIManager : View {
	
    public CameraUIManager()
    { }
	// Use this for initialization
	void Start () {
		float scale = (float)Screen.height / (float)Screen.width;		     
		GetComponent<Camera>().orthographicSize = scale * 0.5625f;
	}
}
