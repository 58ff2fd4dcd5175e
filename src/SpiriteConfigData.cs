/*
 * Serializable row per ID: probability, score ID list, multiple, avatar, name and remark.
 */
using UnityEngine;

[System.Serializable]
public class SpiriteConfigData
{
	public int ID;
	public int Probability;
	public string[] ScoreIDList;
	public int Multiple;
	public string AvatarName;
	public string Name;
	public string Remark;
}
