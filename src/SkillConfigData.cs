/*
 * Serializable row for a skill: ID, name, description, icon, SkillType and a string parameter
 * list.
 */
using UnityEngine;

[System.Serializable]
public class SkillConfigData
{
	public int SkillID;
	public string SkillName;
	public string SkillDescription;
	public string IconName;
	public SkillType SkillType;
	public string[] SkillParam;
}
