/*
 * ScriptableObject asset storing all PhysicalItemConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class PhysicalItemConfigDataBase : ScriptableObject
{
	public PhysicalItemConfigData[] _dataTable;
}
