using UnityEngine;

public class RotateXYZ : MonoBehaviour {
	
	public float   XSpeed;
	public float   YSpeed;
	public float   ZSpeed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	     
			// Speeds are degrees per second on each axis, independent of frame rate.
			transform.Rotate(new Vector3(Time.deltaTime*XSpeed,Time.deltaTime*YSpeed,Time.deltaTime*ZSpeed));
		
	
	}
}
