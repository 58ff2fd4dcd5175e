/*
 * ScriptableObject asset storing all TipsConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class TipsConfigDataBase : ScriptableObject
{
    public TipsConfigData[] _dataTable;
}
