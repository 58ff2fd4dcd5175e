/*
 * After a delay set in the inspector, a coroutine instantiates the effect prefab. It then parents
 * the clone under this object at zero local offset.
 */
using UnityEngine;
using System.Collections;

public class EFPlay : MonoBehaviour {
	
	
	public GameObject     EFPrefab;
	
	public float waitTime = 2.0f;
	
	// Use this for initialization
	void  Start () {
		StartCoroutine(WaitAndPrint(waitTime));
	}
	
	IEnumerator  WaitAndPrint (float  waitTime){
		yield return new WaitForSeconds(waitTime);
		 // createPrefab overwrites EFPrefab with the clone, so the next two lines move the new
		 // instance and leave the prefab asset untouched.
		 createPrefab();
		
		EFPrefab.transform.parent   = gameObject.transform;
	
		EFPrefab.transform.localPosition = new Vector3(0,0,0);	
	}
	
	void   createPrefab(){
	     EFPrefab  = (GameObject) Instantiate(EFPrefab); 
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
