/*
 * Enlarges the loading view once at Start on screens wider than a 0.665 width-to-height ratio.
 */
using UnityEngine;

public class AnchorCenterLoading : View
{
    public AnchorCenterLoading()
    { }
	// Use this for initialization
	void Start () {		
		float scale = (float)Screen.width / (float)Screen.height - 0.665f;
		// A 9:16 portrait screen gives 0.5625 − 0.665 < 0, so it stays unchanged.
		if( scale > 0 )
		{
			Vector3 vm = transform.localScale;
			vm.x += scale * 1024f;
			vm.y += scale * 1539.76f;
			transform.localScale = vm;
		}
	}

}
