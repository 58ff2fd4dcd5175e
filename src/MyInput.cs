/*
 * Runs level editing while the shared editor state is NormalGameLevel; in any other state it only
 * keeps the camera parked at (1000,0,0). A left press casts a ray along +z from the pointer to
 * pick an object. The object can be dragged in whole-unit steps, duplicated or destroyed. On
 * release it becomes the physical or normal selection by tag, and the normal selection is matched
 * to its record in the level data. Selections and state live in static fields shared with other
 * editor scripts. Three marker objects are moved over the selections every frame.
 */
using UnityEngine;

public class MyInPut : MonoBehaviour
{
    public static EditStatus MyEditorState = EditStatus.SelecttingGameLevel;



    public GameObject PhyFlag;
    public GameObject NorFlag;
    public GameObject CurrentFlag;



    public Camera Camera;
    public static Camera MyCamera;
    public static GameObject SelectedPhysicalItem = null;
    public static GameObject SelectedNormalItem = null;
    /// <summary>
    /// Holds the object under the pointer only between press and release, because release always
    /// clears it.
    /// </summary>
    GameObject ClickObject;
   
   
    public static ItemData _ItemData;
    public static SelectedItemType _ItemType;
    /// <summary>
    /// Reloads coin, experience and score totals from XMLFileCommand; MyUpdate calls it after every
    /// left press, hit or miss.
    /// </summary>
    public static void SetDatas()
    {
        m_allCoins = XMLFileCommand.Instance.AllCoin();
        m_allExp = XMLFileCommand.Instance.AllExp();
        m_allScores = XMLFileCommand.Instance.AllScore();
    }
    void Awake()
    {
        MyCamera = Camera;
        MyCamera.transform.position = new Vector3(1000, 0, 0);
    }
    // Use this for initialization
    void Start()
    {
    }

    public static float m_allCoins;
    public static float m_allExp;
    public static float m_allScores;

    /// <summary>
    /// Press position in world space; it is later overwritten by a far sentinel to mark that a drag
    /// has started.
    /// </summary>
    Vector2 ClickMousePosition;
    Vector3 MyMouseWordPoint
    {
        get
        {
            // Input.mousePosition has z 0, so this converts the pointer at the camera's own depth;
            // the raycast then starts there and goes forward.
            return MyCamera.ScreenToWorldPoint(Input.mousePosition);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (MyEditorState == EditStatus.NormalGameLevel)
        {
            MyUpdate();
        }
        else if (MyCamera.transform.position != new Vector3(1000, 0, 0))
        {
            MyCamera.transform.position = new Vector3(1000, 0, 0);
        }
    }

    RaycastHit hit;
    void MyUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // ClickObject is null outside a held left button, so Delete only removes the object
            // being pressed.
            Destroy(ClickObject);
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            if (SelectedNormalItem != null)
            {
                XMLFileCommand.Instance.DumplicateItem(SelectedNormalItem);
            }
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (SelectedPhysicalItem != null)
            {
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            ClickMousePosition = MyMouseWordPoint;
            RaycastHit hit;
            // Rays travel along +z for at most 2000 units from the pointer's world point; a miss
            // leaves ClickObject unchanged.
            if (Physics.Raycast(MyMouseWordPoint, Vector3.forward, out hit , 2000))
            {
               
                // Objects tagged NotMove can't be picked. A hit on a child picks its direct
                // parent, so the parent and all its children move together.
                if (!hit.collider.gameObject.CompareTag("NotMove"))
                {
                    if (hit.collider.gameObject.transform.parent != null)
                    {
                        ClickObject = hit.collider.gameObject.transform.parent.gameObject;
                    }
                    else
                    {
                        ClickObject = hit.collider.gameObject;
                    }

                    // Shift duplicates and Ctrl destroys; with both held, the duplicate is made
                    // before the original is destroyed.
                    if (Input.GetKey(KeyCode.LeftShift))
                    {
                        XMLFileCommand.Instance.DumplicateItem(ClickObject);
                    }
                    if (Input.GetKey(KeyCode.LeftControl))
                    {
                        Destroy(ClickObject);
                    }
                }
                Debug.DrawLine(MyMouseWordPoint, hit.point);
                Debug.Log(hit.distance);
            }
            else
            {
            }

            SetDatas();


        }
        if (Input.GetMouseButton(0))
        {
            if (ClickObject != null)
            {
                // Moving more than 2 units starts a drag, e.g. press at (10,5) and pointer at
                // (12.5,5) gives 2.5. The sentinel (50000,50000) then keeps every later frame
                // above the threshold, so the object follows until release.
                if (Vector2.Distance(ClickMousePosition, MyMouseWordPoint) > 2f)
                {

                    ClickMousePosition = new Vector2(50000, 50000);
                    // The int casts truncate toward zero, so x = -3.7 snaps to -3 and 12.5 to 12;
                    // z is kept.
                    ClickObject.transform.position = new Vector3((int)MyMouseWordPoint.x, (int)MyMouseWordPoint.y, ClickObject.transform.position.z);
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (ClickObject != null)
            {
                // Only PhyItem and Item tags change a selection; other released objects leave both
                // selections as they were.
                if (ClickObject.CompareTag("PhyItem"))
                {
                    SelectedPhysicalItem = ClickObject;
                }
                else if (ClickObject.CompareTag("Item"))
                {

                    SelectedNormalItem = ClickObject;
                    

                    // Each list is searched in turn, and break leaves only the current list, so a
                    // match in a later list overwrites an earlier one. With no match, _ItemData
                    // and _ItemType keep their previous values.
                    for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count; i++)
                    {
                        if (XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object == ClickObject)
                        {
                            _ItemData = XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i];
                            _ItemType = SelectedItemType.GainItem;
                            break;
                        }
                    }
                    for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.Count; i++)
                    {
                        if (XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas[i].Object == ClickObject)
                        {
                            _ItemData = XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas[i];
                            _ItemType = SelectedItemType.LetterItem;
                            break;
                        }
                    }
                    for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.Count; i++)
                    {
                        if (XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas[i].Object == ClickObject)
                        {
                            _ItemData = XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas[i];
                            _ItemType = SelectedItemType.TransformItem;
                            break;
                        }
                    }
                    for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.Count; i++)
                    {
                        if (XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas[i].Object == ClickObject)
                        {
                            _ItemData = XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas[i];
                            _ItemType = SelectedItemType.NonTransformItem;
                            break;
                        }
                    }
                    // Only the coin group list is null-checked; the other lists must exist or
                    // Count throws.
                    if (XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas != null)
                    {
                        for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas.Count; i++)
                        {
                            if (XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas[i].Object == ClickObject)
                            {
                                _ItemData = XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas[i];
                                _ItemType = SelectedItemType.CoinGroupItem;
                                break;
                            }
                        }
                    }
                }

            }
            ClickObject = null;
        }

        if (SelectedPhysicalItem != null)
        {
            // Markers sit 10 above the physical selection, 20 above the normal one and 10 below
            // the pressed object; with nothing to mark they are moved to 10000 out of view.
            PhyFlag.transform.position = SelectedPhysicalItem.transform.position + new Vector3(0, 10, 0);
        }
        else
        {
            PhyFlag.transform.position = new Vector3(10000, 10000, 10000);
        }
        if (SelectedNormalItem != null)
        {
            NorFlag.transform.position = SelectedNormalItem.transform.position + new Vector3(0, 20, 0);
        }
        else
        {
            NorFlag.transform.position = new Vector3(10000, 10000, 10000);
        }

        if (ClickObject != null)
        {
            CurrentFlag.transform.position = ClickObject.transform.position + new Vector3(0, -10, 0);
        }
        else
        {
            CurrentFlag.transform.position = new Vector3(10000, 10000, 10000);
        }


    }
}
