/*
 * Serializable row linking an NPC ID to a function description string.
 */
using UnityEngine;

[System.Serializable]

public class NPCSpecialConfigData
{
    public int _NPCID;
    public string _FunctionDesc;
}
