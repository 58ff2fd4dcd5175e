/*
 * ScriptableObject asset storing all HelpConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class HelpConfigDataBase : ScriptableObject
{
    public HelpConfigData[] _dataTable;
}
