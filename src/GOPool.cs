/*
 * The GameObject pool: an object is taken from the released copies of its prefab, or copied anew,
 * and goes back to them inactive when released.
 */
using System.Collections.Generic;
using UnityEngine;

public class GOPool
{
    private static GOPool m_instance;

    /// <summary>
    /// Released copies waiting to be taken again, by prefab.
    /// </summary>
    private Dictionary<GameObject, Stack<GameObject>> m_freeObjects = new Dictionary<GameObject, Stack<GameObject>>();

    /// <summary>
    /// The prefab that each copy made by the pool comes from.
    /// </summary>
    private Dictionary<GameObject, GameObject> m_prefabs = new Dictionary<GameObject, GameObject>();

    public static GOPool Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GOPool();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Takes a released copy of the prefab, or a new one, and places it at the local position and
    /// rotation given.
    /// </summary>
    public GameObject AcquireLocal(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        Stack<GameObject> freeObjects;
        if (m_freeObjects.TryGetValue(prefab, out freeObjects))
        {
            // Copies destroyed with their scene are dropped.
            while (!go && freeObjects.Count > 0)
            {
                go = freeObjects.Pop();
            }
        }
        if (!go)
        {
            go = (GameObject)Object.Instantiate(prefab);
            m_prefabs[go] = prefab;
        }
        go.transform.localPosition = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Deactivates a copy made by the pool and keeps it for the next AcquireLocal of its prefab.
    /// </summary>
    public void Release(GameObject go)
    {
        GameObject prefab = m_prefabs[go];
        Stack<GameObject> freeObjects;
        if (!m_freeObjects.TryGetValue(prefab, out freeObjects))
        {
            freeObjects = new Stack<GameObject>();
            m_freeObjects.Add(prefab, freeObjects);
        }
        go.SetActive(false);
        // An item released by its pick-up and again by its level's clean-up is kept once, so it is
        // never handed out twice.
        if (!freeObjects.Contains(go))
        {
            freeObjects.Push(go);
        }
    }
}
