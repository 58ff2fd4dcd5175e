/*
 * Holds the item group, physical item, item, pet and shop tables on one scene component. It
 * exposes them through a static accessor that works only after Awake has stored the assigned
 * transform.
 */
using System.Xml.Serialization;

using JsonFx.Json;
using UnityEngine;


public class Config : MonoBehaviour
{
    public Transform thisTransform;
    static Transform thisTransformStatic = null;
    static Config _Instance;
    

    void Awake()
    {
        thisTransformStatic = thisTransform;
    }

    static public Config Instance
    {
        get
        {
            if (_Instance == null)
            {
                // If Instance is read before any Awake, thisTransformStatic is null and this
                // throws. After the first successful read the component is cached.
                _Instance = thisTransformStatic.GetComponent<Config>();
            }
            return _Instance;
        }
    }

    public ItemGroupConfigDataBase GroupItemDB;     // 物品组表
    public PhysicalItemConfigDataBase PhysicalItemDB;   // 物理组表
    public ItemConfigDataBase ItemDB;
    public PetConfigDataBase PetDB;
    public ShopConfigDataBase ShopDB;
  
}
