/*
 * ScriptableObject asset storing all ItemGroupConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class ItemGroupConfigDataBase : ScriptableObject
{
	public ItemGroupConfigData[] _dataTable;
}
