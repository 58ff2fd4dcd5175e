/*
 * Serializable row for one boost item: level limit, price, description, icon and placement object
 * name.
 */
using UnityEngine;

[System.Serializable]
public class BoostItemConfigData
{
	public int ID;
	public string Name;
	public int LevelLimit;
	public int Price;
	public string Desciption;
	public string IconName;
	public string LocationIndex_ObjectName;
	
}
