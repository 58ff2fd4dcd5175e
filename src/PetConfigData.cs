/*
 * Serializable row for one pet: interval, floor, item string lists, icon, avatar, name, remark and
 * quality. Fever, extra, clone count and clone time each come as a base float plus a matching
 * Update float, and Consts holds one string score per level.
 */
using UnityEngine;

[System.Serializable]
public class PetConfigData
{
	public int ID;
	public int Interval;
	public int Floor;
	public string[] ItemPro;
	public string[] ItemList;
	public string IconName;
	public string AvatarName;
	public string Name;
	public string Remark;
	public int Quality;
	public float FeverAdd;
	public float FeverUpdate;
	public float ExtraAdd;
    public float ExtraUpdate;
    public float CloneNum;
    public float CloneNumUpdate;
    public float CloneTime;
    public float CloneTimeUpdate;
	//Consts:不同等级的分值
	public string[] Consts;
}
