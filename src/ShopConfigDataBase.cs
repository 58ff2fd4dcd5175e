/*
 * ScriptableObject asset storing all ShopConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class ShopConfigDataBase : ScriptableObject
{
    public ShopConfigData[] _dataTable;
}
