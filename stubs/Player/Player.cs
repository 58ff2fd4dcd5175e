// Stand-in of the Unity player: the host that starts the game. Unity loads the first scene and
// calls its MonoBehaviours; scenes are not written here, so the Player creates the root objects
// that the game's code starts from, gives each reference that a scene would assign a blank
// placeholder (a blank GameObject, an empty table, an empty array), and runs the frame loop until
// Application.Quit or the frame limit.
//   usage: Player [frames]   (default 600 frames of 1/30 s)
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        EngineHost.LevelLoader = LoadLevel;
        CreateRoot<WelComeView>("WelComeView");
        int ran = EngineHost.Run(frames);
        PackageModel pkg = ObjectManager.MyPkgModel;
        Console.WriteLine("[player] stopped after " + ran + " frames" + (pkg == null ? string.Empty
            : "; player level " + pkg.Level + ", coins " + pkg.Coin + ", diamonds " + pkg.Diamond + ", cream " + pkg.Cream));
        return 0;
    }

    /// <summary>The root objects of each scene that the game loads.</summary>
    public static void LoadLevel(string level)
    {
        if (level == "OutsideScene")
        {
            CreateRoot<ConfigManager>("ConfigManager");
            CreateRoot<AndroidCallBackManager>("AndroidCallBackManager");
            CreateRoot<Entrance>("Entrance");
        }
        else if (level == "MainGame")
        {
            LoadMainGame();
        }
    }

    /// <summary>
    /// Creates a root object with its component, fills the component's scene references with
    /// blank placeholders, then activates it, so Awake sees them as it sees a scene's.
    /// </summary>
    public static T CreateRoot<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        FillBlanks(component);
        go.SetActive(true);
        return component;
    }

    public static void FillBlanks(object target)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(target) == null)
            {
                object blank = Blank(field.FieldType, field.Name);
                if (blank != null)
                {
                    field.SetValue(target, blank);
                }
            }
        }
    }

    private static object Blank(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            return new GameObject(name);
        }
        if (type.IsArray)
        {
            return Array.CreateInstance(type.GetElementType(), 0);
        }
        if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
        {
            object table = Activator.CreateInstance(type);
            FillBlanks(table);
            return table;
        }
        if (typeof(IList).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
        {
            return Activator.CreateInstance(type);
        }
        return null;
    }
}
