/*
 * Warning popup that counts WarmingTime down each frame and hides itself when it reaches zero;
 * WarmingTime must be reset before reshowing, or the popup hides on the next frame.
 */
using UnityEngine;

public class WarningView : MonoBehaviour
{
    public UILabel Title;
    public UILabel Contents;
    public float WarmingTime;

    private GameObject thisGameObject;

    private void Start()
    {
        thisGameObject = gameObject;
    }
    private void Update()
    {
        if (WarmingTime > 0)
        {
            WarmingTime -= Time.deltaTime;
        }
        else if (thisGameObject.activeSelf)
        {
            thisGameObject.SetActive(false);
        }

	}
}
