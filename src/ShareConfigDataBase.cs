/*
 * ScriptableObject asset storing all ShareConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class ShareConfigDataBase : ScriptableObject
{
    public ShareConfigData[] _dataTable;
}
