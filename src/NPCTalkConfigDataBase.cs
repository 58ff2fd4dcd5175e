/*
 * ScriptableObject asset storing all NPCTalkConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class NPCTalkConfigDataBase : ScriptableObject
{
    public NPCTalkConfigData[] _dataTable;
}
