/*
 * Calls MyOnGUI from OnGUI only while MyInPut.MyEditorState is FeverTimeLevel, sharing the
 * editor-wide state.
 */
using UnityEngine;

public class UIEditFeverTimeLevel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        // OnGUI can run several times per frame, so this check repeats for each GUI event.
        if (MyInPut.MyEditorState == EditStatus.FeverTimeLevel)
        {
            MyOnGUI();
        }
    }
    void MyOnGUI()
    {

    }
}
