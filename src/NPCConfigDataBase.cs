/*
 * ScriptableObject asset storing all NPCConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class NPCConfigDataBase : ScriptableObject
{
    public NPCConfigData[] _dataTable;
}
