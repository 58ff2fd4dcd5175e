/*
 * Runs a horizontal pet-icon carousel: icons are laid out in a row, MoveObject follows the mouse
 * sideways while a drag is active, and on release it tweens so the nearest icon sits at the
 * centre. Icons grow as they near the centre. CloserObject is a one-frame request, set by a snap,
 * by an icon tap or on enable, that MouseAction consumes; when it names a different icon, the pet
 * view's CurrentPetIndex is updated and SetPetViewData is called.
 */
using UnityEngine;

public class MyGrid : MonoBehaviour
{
    public Camera MyCamera;
    public PetmodelView MyPetModelView;
    public GameObject MoveObject;
    private GameObject MidObject;
    public bool RepositionNow;

    private GameObject OldCloserObj;
    private GameObject CurrentCloserObj;
    private GameObject m_closerObj;
    private bool isMove;
    private Vector3 StartPoint;
    private Vector3 OldMovePoint;

    /// <summary>
    /// Spacing between icon positions used by Reposition.
    /// </summary>
    public float SmallSize = 145f;
    public float BigSize = 145f;
    /// <summary>
    /// Distance from the centre beyond which icons stay at the smallest scale.
    /// </summary>
    private float m_disLimit = 200f;

    public GameObject CloserObject
    {
        get
        {
            return m_closerObj;
        }
        set
        {
            m_closerObj = value;
        }
    }

    private void OnEnable()
    {
        RepositionNow = true;

        if (MyPetModelView.ThePetList != null && MyPetModelView.ThePetList.Count > 0)
        {
            CloserObject = MyPetModelView.ThePetList[MyPetModelView.CurrentPetIndex].IconObject;
        }
    }

    private void Update()
    {
        CountSize();

        // Layout runs once per enable, on the first frame in which the pet list exists.
        if (RepositionNow && MyPetModelView.ThePetList != null)
        {
            Reposition();
            RepositionNow = false;
        }

        MouseAction();
    }

    private void MouseAction()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OldMovePoint = Input.mousePosition;
            StartPoint = Input.mousePosition;
        }

        if (Input.GetMouseButton(0) && isMove)
        {
            // Moves only while isMove is set by ClickOn, shifting by the mouse's x change since
            // the last frame.
            MoveObject.transform.localPosition += new Vector3(Input.mousePosition.x - OldMovePoint.x, 0, 0);
            OldMovePoint = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (isMove && MyPetModelView.ThePetList.Count > 0)
            {
                // Picks the icon whose x plus the row offset is nearest 0, the centre; the snap is
                // applied only if the pointer's x changed at all since the press.
                float minDistance = 100000000f;
                GameObject closest = CurrentCloserObj;

                for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
                {
                    if (minDistance > Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x))
                    {
                        minDistance = Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x);
                        closest = MyPetModelView.ThePetList[i].IconObject;
                    }
                }

                if (Mathf.Abs(StartPoint.x - Input.mousePosition.x) > 0)
                {
                    CloserObject = closest;
                }
            }

            OldMovePoint = new Vector3(0, 0, 0);
            StartPoint = new Vector3(0, 0, 0);
            isMove = false;
        }

        if (CloserObject != null)
        {
            // MoveObject sits at the negative of the icon's x so that icon lands at the centre;
            // with 145 spacing the third icon at 290 needs an offset of -290.
            if (MoveObject.transform.localPosition.x != -CloserObject.transform.localPosition.x)
            {
                Vector3 target = new Vector3(-CloserObject.transform.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);
                TweenPosition.Begin(MoveObject.gameObject, 0.2f, target);

                // The pet view is updated only when the target differs from the previous one, so
                // repeated snaps to the same icon do not reload its data.
                if (OldCloserObj != CloserObject)
                {
                    CurrentCloserObj = CloserObject;
                    MyPetModelView.CurrentPetIndex = MyPetModelView.ThePetList.IndexOf(MyPetModelView.ThePetList.Find(item => item.IconObject == CloserObject));
                    MyPetModelView.SetPetViewData();
                }

                OldCloserObj = CloserObject;
            }

            // Cleared every frame, so each request is handled once.
            CloserObject = null;
        }
    }

    private void Reposition()
    {
        for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
        {
            MyPetModelView.ThePetList[i].IconObject.transform.localPosition = new Vector3(SmallSize * i, 0, 0);
        }
    }

    /// <summary>
    /// Scale falls linearly from 1 at the centre to 0.8 at m_disLimit and stays at 0.8 beyond it;
    /// an icon 100 units off centre gets 0.9.
    /// </summary>
    private void CountSize()
    {
        if (MyPetModelView.ThePetList == null)
        {
            return;
        }

        for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
        {
            GameObject icon = MyPetModelView.ThePetList[i].IconObject;
            float distance = Mathf.Abs(icon.transform.localPosition.x + MoveObject.transform.localPosition.x);

            if (distance > m_disLimit)
            {
                icon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            }
            else
            {
                icon.transform.localScale = ((1 - distance / m_disLimit) * 0.2f + 0.8f) * new Vector3(1, 1, 1);
            }
        }
    }

    void ClickOn()
    {
        isMove = true;
    }
}
