/*
 * ScriptableObject asset storing all MeldaraConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class MeldaraConfigDataBase : ScriptableObject
{
	public MeldaraConfigData[] _dataTable;
}
