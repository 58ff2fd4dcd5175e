/*
 * A ScriptableObject asset that stores all avatar configuration rows in one array.
 */
using UnityEngine;

public class AvatarConfigDataBase : ScriptableObject
{
    public AvatarConfigData[] _dataTable;
}
