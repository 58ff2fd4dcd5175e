using UnityEngine;

public class UnityInvokeRunScript : View
{

    // Update is called once per frame
    void Update()
    {
        ResponeInvoker.Instance.DO();
        RequestInvoker.Instance.DO();
    }
}
