/*
 * ScriptableObject asset storing all LanguageConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class LanguageConfigDataBase : ScriptableObject
{
	public LanguageConfigData[] _dataTable;
}
