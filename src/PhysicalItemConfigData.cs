/*
 * Serializable row for a physical item: preload count, move time, speed additions, attenuation,
 * start and end points, avatar and a breakable flag.
 */
using UnityEngine;

[System.Serializable]
public class PhysicalItemConfigData
{
	public int ID;
	public int PreLoadCount;
	public float MoveTime;
	public int SpeedAddX;
	public int SpeedAddY;
	public float SpeedAttenuation;
	public Vector3 StartPoint;
	public Vector3 EndPoint;
	public string AvatarName;
	public bool Breakable;
}
