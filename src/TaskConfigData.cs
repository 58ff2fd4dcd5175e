/*
 * Serializable row for a task: description, match and record types, count needed, base, reward and
 * short description.
 */
using UnityEngine;

[System.Serializable]
public class TaskConfigData
{
	public int ID;
	public string Des;
	public string MatchType;
	public string RecordType;
	public int CountNeed;
	public int Base;
	public int Reward;
	public string Simple_des;
	
	
}
