/*
 * The registry of the game's live objects: models are kept by name, and the models that every
 * screen reads are reached through the My* properties.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectManager
{
    private static Dictionary<string, object> m_objects = new Dictionary<string, object>();

    /// <summary>
    /// Pay code of each item that can be paid for with real money, by item ID.
    /// </summary>
    public static Dictionary<int, string> ConvertPayID = new Dictionary<int, string>();

    public static GameObject MyMeldaraObj;

    public static PackageModel MyPkgModel { get { return GetObject(PackageModel.ModelName) as PackageModel; } }
    public static MeldaraModel MyMeldaraModel { get { return GetObject(MeldaraModel.ModelName) as MeldaraModel; } }
    public static TaskModel MyTaskModel { get { return GetObject(TaskModel.ModelName) as TaskModel; } }
    public static FriendModel MyFrdModel { get { return GetObject(FriendModel.ModelName) as FriendModel; } }
    public static PlanetModel MyPlanetModel { get { return GetObject(PlanetModel.ModelName) as PlanetModel; } }
    public static AchiModel MyAchiModel { get { return GetObject(AchiModel.ModelName) as AchiModel; } }

    public static bool IsExitObject(string name)
    {
        return m_objects.ContainsKey(name);
    }

    public static void AddObject(object obj, string name)
    {
        m_objects[name] = obj;
    }

    public static object GetObject(string name)
    {
        object obj;
        m_objects.TryGetValue(name, out obj);
        return obj;
    }
}
