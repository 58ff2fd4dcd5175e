/*
 * Serializable row for an upgradable skill: max level, percentage added per level, level price and
 * avatar.
 */
using UnityEngine;

[System.Serializable]
public class GrowingSkillConfigData
{
	public int ID;
	public string Name;
	public string Detail;
	public int MaxLevel;
	public float AddPercentPerLevel;
	public int LevelPrice;
	public string AvatarName;
}
