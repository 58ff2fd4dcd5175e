/*
 * On start, places Title at the horizontal center and 90% up UICamera's viewport, keeping its z.
 */
using UnityEngine;

public class RankviewScreenFit : MonoBehaviour {
    public Camera UICamera;
    public GameObject Title;

    // Use this for initialization
    private void Start()
    {
        var pos = this.UICamera.ViewportToWorldPoint(new Vector3(0.5F, 0.9F, 0));
        this.Title.transform.position = new Vector3(pos.x, pos.y, this.Title.transform.position.z);
    }
}
