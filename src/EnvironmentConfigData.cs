/*
 * Serializable row holding a single integer environment value in its Grivaty field.
 */
using UnityEngine;

[System.Serializable]
public class EnvironmentConfigData
{
	public int Grivaty;
}
