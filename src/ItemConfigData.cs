/*
 * Serializable row per item ID: preload count, X and Y speeds, coin value, duration, avatar.
 */
using UnityEngine;

[System.Serializable]
public class ItemConfigData
{
	public int ID;
	public int PreLoadCount;
	public int SpeedX;
	public int SpeedY;
	public int CoinValue;
	public int Duration;
	public string AvatarName;
}
