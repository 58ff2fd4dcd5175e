/*
 * Defines the UIEditItemHole MonoBehaviour with Unity's Start and Update callbacks.
 */
using UnityEngine;

public class UIEditItemHole : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
