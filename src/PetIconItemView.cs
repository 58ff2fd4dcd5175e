/*
 * Shows one pet's icon and in-use flag, and on tap sets this icon as the grid's CloserObject so
 * the carousel centres it.
 */
using UnityEngine;

public class PetIconItemView : MonoBehaviour {

    public PetData MyData;
    public UISprite MyIcon;
    public GameObject SelectFlag;

    public MyGrid Grid; 

    public void Sedata()
    {
        if (MyData != null)
        {
            MyIcon.spriteName = MyData.IconName;

            if (MyData.IsUsing)
            {
                SelectFlag.SetActive(true);
            }
            else
            {
                SelectFlag.SetActive(false);
            }
        }
    }

    void ClickOn2()
    {
        Grid.CloserObject = gameObject;
    }
}
