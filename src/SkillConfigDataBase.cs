/*
 * ScriptableObject asset storing all SkillConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class SkillConfigDataBase : ScriptableObject
{
	public SkillConfigData[] _dataTable;
}
