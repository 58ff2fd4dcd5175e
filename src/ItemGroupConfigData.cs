/*
 * Serializable row describing an item group: addition value, two bounding corner points, name and
 * list of child positions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ItemGroupConfigData
{
	public int ID;
	public int Addition;
	public Vector2 TopLeftPoint;
	public Vector2 BottomRightPoint;
	public String Name;
    public List<Vector3> ChildrenPos;
}
