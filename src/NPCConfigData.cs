/*
 * Serializable row linking an NPC ID and name to its prefab object.
 */
using UnityEngine;

[System.Serializable]

public class NPCConfigData
{
    public int _NPCID;
    public string _szName;
    public GameObject _NPCPrefab;
}
