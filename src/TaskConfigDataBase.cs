/*
 * ScriptableObject asset storing all TaskConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class TaskConfigDataBase : ScriptableObject
{
	public TaskConfigData[] _dataTable;
}
