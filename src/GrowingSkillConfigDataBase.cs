/*
 * ScriptableObject asset storing all GrowingSkillConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class GrowingSkillConfigDataBase : ScriptableObject
{
	public GrowingSkillConfigData[] _dataTable;
}
