/*
 * A ScriptableObject asset that stores all achievement configuration rows in one array.
 */
using UnityEngine;

public class AchiConfigDataBase : ScriptableObject
{
    public AchiConfigData[] _dataTable;
}
