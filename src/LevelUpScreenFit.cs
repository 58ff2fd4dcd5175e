/*
 * On start, places UpgradeTitle at the horizontal center and 85% up UICamera's viewport, keeping
 * its own depth.
 */
using UnityEngine;

public class LevelUpScreenFit : MonoBehaviour
{
    public Camera UICamera;
    public GameObject UpgradeTitle;

	// Use this for initialization
	private void Start ()
	{
        var pos = this.UICamera.ViewportToWorldPoint(new Vector3(0.5F,0.85F,0));
	    this.UpgradeTitle.transform.position = new Vector3(pos.x, pos.y, this.UpgradeTitle.transform.position.z);
	}
}
