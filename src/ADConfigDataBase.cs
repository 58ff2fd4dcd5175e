/*
 * A ScriptableObject asset that stores all ad configuration rows in one array.
 */
using UnityEngine;

public class ADConfigDataBase : ScriptableObject
{
    public ADConfigData[] _dataTable;
}
