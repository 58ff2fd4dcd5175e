/*
 * ScriptableObject asset storing all UserNameData rows in its _dataTable array.
 */
using UnityEngine;

public class UserNameDataBase : ScriptableObject
{
    public UserNameData[] _dataTable;
}
