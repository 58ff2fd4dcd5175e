/*
 * ScriptableObject asset storing all SpiriteConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class SpiriteConfigDataBase : ScriptableObject
{
	public SpiriteConfigData[] _dataTable;
}
