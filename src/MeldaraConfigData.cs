/*
 * Serializable row holding two integer movement values, JumpSpeed and HorizontalSpeed.
 */
using UnityEngine;

[System.Serializable]
public class MeldaraConfigData
{
	public int JumpSpeed;
	public int HorizontalSpeed;
}
