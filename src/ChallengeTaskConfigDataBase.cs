/*
 * ScriptableObject asset storing all ChallengeTaskConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class ChallengeTaskConfigDataBase : ScriptableObject
{
	public ChallengeTaskConfigData[] _dataTable;
}
