/*
 * ScriptableObject asset storing all BoostItemConfigData rows in the _dataTable array.
 */
using UnityEngine;

public class BoostItemConfigDataBase : ScriptableObject
{
	public BoostItemConfigData[] _dataTable;
}
