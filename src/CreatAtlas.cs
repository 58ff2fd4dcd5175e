/*
 * Creates the NGUI atlas that holds the pictures downloaded by AssetLoadingManager.
 */
using UnityEngine;

public static class CreatAtlas
{
    /// <summary>
    /// A new atlas on a new object, "NetAtlas", under the parent.
    /// </summary>
    public static UIAtlas CreatNewAtlas(Transform parent)
    {
        GameObject go = new GameObject();
        go.name = "NetAtlas";
        go.transform.parent = parent;
        return go.AddComponent<UIAtlas>();
    }
}
