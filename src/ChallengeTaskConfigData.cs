/*
 * Serializable row for one challenge task: Week key, type, condition strings, prize counts and
 * description.
 */
using UnityEngine;

[System.Serializable]
public class ChallengeTaskConfigData
{
	public string Week;
	public string TaskType;
	public string[] Condition;
	public string[] prizeCount;
	public string des;

}
