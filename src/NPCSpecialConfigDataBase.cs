/*
 * ScriptableObject asset storing all NPCSpecialConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class NPCSpecialConfigDataBase : ScriptableObject
{
    public NPCSpecialConfigData[] _dataTable;
}
