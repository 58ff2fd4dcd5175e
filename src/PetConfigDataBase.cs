/*
 * ScriptableObject asset storing all PetConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class PetConfigDataBase : ScriptableObject
{
	public PetConfigData[] _dataTable;
}
