/*
 * ScriptableObject asset storing all EnvironmentConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class EnvironmentConfigDataBase : ScriptableObject
{
	public EnvironmentConfigData[] _dataTable;
}
