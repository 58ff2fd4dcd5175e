// Stand-in of the Unity player: the host that starts the game. Unity loads the first scene and
// calls its MonoBehaviours; scenes are not written here, so the Player creates the root objects
// that the game's code starts from, gives ConfigManager the config tables that ship as data files
// (src/Resources/Config/<field>.json), gives each other reference that a scene would assign a blank
// placeholder (a blank GameObject, an empty table, an empty array), and runs the frame loop until
// Application.Quit or the frame limit, taking the player's input (PlayerInput.cs) before each frame.
//   usage: Player [frames] [editor]   (default 600 frames of 1/30 s; "editor": the level editor's
//   scene instead of the game)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        ReadInput();
        ShowScreen();
        bool editor = args.Length > 1 && args[1] == "editor";
        if (editor)
        {
            LoadEditor();
        }
        else
        {
            LoadWelcome();
        }
        int ran = 0;
        for (; ran < frames && !EngineHost.QuitRequested; ran++)
        {
            TakeInput();
            EngineHost.RunFrame();
        }
        PackageModel pkg = ObjectManager.MyPkgModel;
        PetData pet = pkg == null || pkg.PetList == null ? null : pkg.PetList.Find(p => p.IsUsing);
        AvatarData avatar = pkg == null ? null : pkg.GetChooseAvatar();
        Console.WriteLine("[player] stopped after " + ran + " frames" + (editor ? EditorShows() : pkg == null ? string.Empty
            : "; player level " + pkg.Level + ", coins " + pkg.Coin + ", diamonds " + pkg.Diamond + ", cream " + pkg.Cream
            + ", pet " + (pet == null ? "none" : pet.PetName) + ", avatar " + (avatar == null ? "none" : avatar.Name)));
        return 0;
    }

    /// <summary>
    /// The first scene: the welcome screen, and the object that the plug-ins answer, so that the
    /// welcome screen's iAround sign-in gets its answers; the game's later scenes by LoadLevel.
    /// </summary>
    public static WelComeView LoadWelcome()
    {
        EngineHost.LevelLoader = LoadLevel;
        WelComeView welcome = CreateRoot<WelComeView>("WelComeView");
        CreateRoot<AndroidCallBackManager>("AndroidCallBackManager");
        return welcome;
    }

    /// <summary>The root objects of each scene that the game loads.</summary>
    public static void LoadLevel(string level)
    {
        if (level == "OutsideScene")
        {
            // The outside scene stays loaded under the runs: going back to it loads nothing again.
            if (ConfigManager.Instance == null)
            {
                LoadOutsideScene();
            }
        }
        else if (level == "MainGame")
        {
            LoadMainGame();
        }
    }

    /// <summary>
    /// The roots of "OutsideScene"; ConfigManager's tables are assigned from the data files, as the
    /// scene's assets would be. The scene's sound, picture loader and the factories of avatars and
    /// pets are there too, each model a blank placeholder named after its config row, and Entrance
    /// with the UI root among its prefabs (Screens.cs).
    /// </summary>
    public static void LoadOutsideScene()
    {
        CreateRoot<ConfigManager>("ConfigManager", LoadTables);
        CreateRoot<AudioManager>("AudioManager", a =>
        {
            a.MusicsGame = new[] { new AudioClip() };
            a.Audios = Clips(typeof(AudioTypes));
            a.UIAudios = Clips(typeof(UIAudioTypes));
        });
        CreateRoot<AssetLoadingManager>("AssetLoadingManager");
        CreateRoot<AvatarFactory>("AvatarFactory", f => f.AvatarPrefs = Models(Array.ConvertAll(ConfigManager.Instance.AvatarDB._dataTable, r => r.AvatarName), "Avatar"));
        CreateRoot<PetViewFactory>("PetViewFactory", f => f.PetPrefs = Models(Array.ConvertAll(ConfigManager.Instance.PetDB._dataTable, r => r.AvatarName), "Mod"));
        CreateRoot<Entrance>("Entrance", e => e.Prefabs = new[] { UIRoot() });
    }

    /// <summary>Each table (or level array) of ConfigManager that ships as the file Config/{field name}.json.</summary>
    private static void LoadTables(ConfigManager config)
    {
        foreach (FieldInfo field in typeof(ConfigManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object table = EngineHost.LoadAsset("Config/" + field.Name, field.FieldType);
            if (table != null)
            {
                field.SetValue(config, table);
            }
        }
    }

    /// <summary>Inactive models, as prefabs are, each with the animated part that the code finds by name.</summary>
    private static List<GameObject> Models(string[] names, string part)
    {
        List<GameObject> models = new List<GameObject>();
        foreach (string name in names)
        {
            GameObject model = new GameObject(name);
            model.SetActive(false);
            Child(model, part);
            models.Add(model);
        }
        return models;
    }

    /// <summary>
    /// Creates a root object with its component, sets its scene references (setup), gives the
    /// others blank placeholders, then activates it, so Awake sees them as it sees a scene's.
    /// </summary>
    public static T CreateRoot<T>(string name, Action<T> setup = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        if (setup != null)
        {
            setup(component);
        }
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
