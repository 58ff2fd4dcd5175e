/*
 * Makes new avatar objects from a list of prefabs, matching the prefab name to the AvatarName that
 * the package model gives for an ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarFactory : MonoBehaviour
{
	private static AvatarFactory m_instance;

	public List<GameObject> AvatarPrefs;

	private void Start ()
	{
		m_instance = this;
	}

	public static AvatarFactory Instance
	{
		get
		{
			return m_instance;
		}
	}

	#region 核心功能1:获取对象
	
	public GameObject GetAvatarByID(int id)
	{
		string name = ObjectManager.MyPkgModel.GetAvatarDataByID(id).AvatarName;

		// The first prefab whose name matches is used; null comes back when none matches.
		GameObject avatar = AvatarPrefs.Find(item => item.name == name);

		if (avatar != null)
		{
			GameObject go = (GameObject)Instantiate(avatar);
			return go;
		}
		else
		{
			return null;
		}
	}
	#endregion
}
