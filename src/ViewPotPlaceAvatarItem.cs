/*
 * On start, centers the title, player view and detail groups horizontally at 83%, 60% and 35% of
 * the UI camera's viewport height.
 */
using UnityEngine;

public class ViewPotPlaceAvatarItem : MonoBehaviour
{
    public GameObject Title;
    public GameObject DetailGroup;
    public GameObject PlayerViewGroup;
    public Camera UICamera;

    private Vector3 pos;
    private void Start()
    {
        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.83f, 0));
        Title.transform.position = new Vector3(pos.x, pos.y, Title.transform.position.z);

        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.6f, 0));
        // All three groups reuse the title's z, so they share one depth.
        PlayerViewGroup.transform.position = new Vector3(pos.x, pos.y, Title.transform.position.z);


        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.35f, 0));
        DetailGroup.transform.position = new Vector3(pos.x, pos.y, Title.transform.position.z);
    }

}
