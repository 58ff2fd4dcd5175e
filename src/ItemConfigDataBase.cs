/*
 * ScriptableObject asset storing all ItemConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class ItemConfigDataBase : ScriptableObject
{
	public ItemConfigData[] _dataTable;
}
