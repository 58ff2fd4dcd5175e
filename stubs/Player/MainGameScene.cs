// Stand-in of the Unity player: the root objects of the "MainGame" scene, where a run is played.
// Scenes and art are not written. Each prefab that the scene's factories hold is a placeholder
// built here under an inactive holder (so, like a prefab, it does not wake), carrying the
// component that the code takes from its copies; the level item prefabs are named after the
// config rows, with the view of each row's model. Each reference a scene would assign gets a
// blank child: the code plays animations on and sets materials of those objects, so each blank
// object has an Animation and a Renderer, and a component reference gets an object holding one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    private static readonly List<GameObject> s_mainGameRoots = new List<GameObject>();
    private static Transform s_prefabs;

    /// <summary>A run loads its own MainGame scene; the scene of the last run goes first.</summary>
    private static void LoadMainGame()
    {
        foreach (GameObject root in s_mainGameRoots)
        {
            UnityEngine.Object.DestroyImmediate(root);
        }
        s_mainGameRoots.Clear();
        if (PlanetView.Instance)
        {
            UnityEngine.Object.DestroyImmediate(PlanetView.Instance.gameObject);
        }

        GameObject holder = SceneRoot("Prefabs");
        holder.SetActive(false);
        s_prefabs = holder.transform;

        Camera cameraBG = SceneRoot("CameraBG").AddComponent<Camera>();
        Camera cameraTheme = SceneRoot("CameraTheme").AddComponent<Camera>();
        SceneObject<CameraMainManager>("Main Camera", c =>
        {
            c.gameObject.tag = "MainCamera";
            c.gameObject.AddComponent<Camera>();
        });
        // The sounds are found by the names of the audio types.
        SceneObject<AudioManager>("AudioManager", a =>
        {
            a.MusicsGame = new[] { new AudioClip() };
            a.Audios = Clips(typeof(AudioTypes));
            a.UIAudios = Clips(typeof(UIAudioTypes));
        });
        SceneObject<ThemeManager>("ThemeManager", t =>
        {
            t.CameraBG = cameraBG;
            t.CameraTheme = cameraTheme;
        });
        // LevelViewFactory sets its Instance in Start, before JumpingScene's Start makes the planet.
        SceneObject<LevelViewFactory>("LevelViewFactory", f =>
        {
            f.LevelPref = Prefab(typeof(LevelView), "Level").gameObject;
            f.PhyItemPrefabs = ItemPrefabs(ConfigManager.Instance.PhysicalItemDB._dataTable, r => r.ID, r => r.AvatarName,
                id => ModelFactory.GetPhyItemModelByID(id));
            f.ItemPrefabs = ItemPrefabs(ConfigManager.Instance.ItemDB._dataTable, r => r.ID, r => r.AvatarName,
                id => ModelFactory.GetItemModelByID(id));
        });
        SceneObject<MeldaraEffectFactory>("MeldaraEffectFactory", null);
        SceneObject<TextFactory>("TextFactory", t =>
        {
            // One number prefab per EffectTypes value, each with its ten digits.
            t.TextPrefs = new GameObject[3];
            for (int i = 0; i < t.TextPrefs.Length; i++)
            {
                GameObject text = new GameObject("Text" + i);
                text.transform.parent = s_prefabs;
                Digits(text);
                t.TextPrefs[i] = text;
            }
        });
        SceneObject<PetViewFactory>("PetViewFactory", f =>
        {
            f.PetPrefs = new List<GameObject>();
            foreach (PetConfigData pet in ConfigManager.Instance.PetDB._dataTable)
            {
                GameObject go = new GameObject(pet.AvatarName);
                go.transform.parent = s_prefabs;
                Child(go, "Mod");
                f.PetPrefs.Add(go);
            }
        });
        SceneObject<PlaneMeldaraFactory>("PlaneMeldaraFactory", f =>
        {
            f.PlanePref = Prefab(typeof(PlanetView), "Planet").gameObject;
            f.MeldaraPref = Prefab(typeof(MeldaraView), "Meldara", m =>
            {
                m.gameObject.AddComponent<CharacterController>();
                Wire(m);
                ((MeldaraView)m).BodyCollision.AddComponent<MeldaraBody>();
            }).gameObject;
        });
        // The debug keys of a run.
        SceneObject<CheatOrder>("CheatOrder", null);
        // JumpingScene is internal to the game's assembly.
        SceneObject<Component>("JumpingScene", null, typeof(PlanetView).Assembly.GetType("JumpingScene"));
    }

    private static AudioClip[] Clips(Type names)
    {
        return Array.ConvertAll(Enum.GetNames(names), n => new AudioClip { name = n });
    }

    private static GameObject SceneRoot(string name)
    {
        GameObject go = new GameObject(name);
        s_mainGameRoots.Add(go);
        return go;
    }

    /// <summary>A scene object: its references set (setup) or blank, then woken.</summary>
    private static T SceneObject<T>(string name, Action<T> setup, Type type = null) where T : Component
    {
        GameObject go = SceneRoot(name);
        go.SetActive(false);
        T component = (T)go.AddComponent(type ?? typeof(T));
        setup?.Invoke(component);
        Wire(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>A prefab placeholder with that component, its references set (setup) or blank.</summary>
    private static Component Prefab(Type type, string name, Action<Component> setup = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = s_prefabs;
        Component component = go.AddComponent(type);
        setup?.Invoke(component);
        Wire(component);
        return component;
    }

    /// <summary>
    /// One prefab for each config row whose model has a view ("PlatformModel" → PlatformView),
    /// named after the row's AvatarName. A view's Trigger carries the collider, tagged "Item" or
    /// "PhyItem", that the player's body touches; a line's label shows its level in digits.
    /// </summary>
    private static List<GameObjectProfabs> ItemPrefabs<TRow, TModel>(TRow[] rows, Func<TRow, int> id, Func<TRow, string> avatarName, Func<int, TModel> model)
    {
        List<GameObjectProfabs> prefabs = new List<GameObjectProfabs>();
        foreach (TRow row in rows)
        {
            TModel m = model(id(row));
            Type view = m == null ? null : typeof(PlanetView).Assembly.GetType(m.GetType().Name.Replace("Model", "View"));
            if (view == null || prefabs.Exists(p => p.go.name == avatarName(row)))
            {
                continue;
            }
            Component component = Prefab(view, avatarName(row));
            FieldInfo trigger = view.GetField("Trigger");
            if (trigger != null)
            {
                GameObject collider = (GameObject)trigger.GetValue(component);
                collider.tag = component is ItemView ? "Item" : "PhyItem";
                collider.AddComponent<BoxCollider>();
            }
            BreakableLineView line = component as BreakableLineView;
            if (line != null)
            {
                Digits(line.TextureLabel);
            }
            prefabs.Add(new GameObjectProfabs { go = component.gameObject });
        }
        return prefabs;
    }

    /// <summary>
    /// Blank children for the null GameObject and component references (public or serialized),
    /// the game's own wired themselves down to depth levels (a reference to one of the game's
    /// views that an object above holds is that view); empty arrays and lists; then what the
    /// type's layout adds (s_layouts). Fields madeByCode are left null.
    /// </summary>
    public static void Wire(Component target, int depth = 1, params string[] madeByCode)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField), false)) || field.GetValue(target) != null || Array.IndexOf(madeByCode, field.Name) >= 0)
            {
                continue;
            }
            if (type == typeof(GameObject))
            {
                field.SetValue(target, Child(target.gameObject, field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                bool game = type.Assembly == typeof(View).Assembly;
                Component above = game ? Above(target.transform, type) : null;
                if (above == null)
                {
                    // A component referenced is set up as its object in the scene would be.
                    GameObject child = Child(target.gameObject, field.Name);
                    above = type == typeof(Transform) ? child.transform : child.AddComponent(type);
                    if (depth > 0 && game)
                    {
                        Wire(above, depth - 1);
                    }
                }
                field.SetValue(target, above);
            }
            else if (type.IsArray)
            {
                field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
            }
            else if (typeof(IList).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                field.SetValue(target, Activator.CreateInstance(type));
            }
        }
        Action<Component> layout;
        if (s_layouts.TryGetValue(target.GetType(), out layout))
        {
            layout(target);
        }
    }

    private static Component Above(Transform t, Type type)
    {
        Component found = null;
        for (t = t.parent; t != null && found == null; t = t.parent)
        {
            found = t.GetComponent(type);
        }
        return found;
    }

    /// <summary>A TextLabel on the object, with its ten digits.</summary>
    private static void Digits(GameObject go)
    {
        TextLabel label = go.AddComponent<TextLabel>();
        label.NumObjs = new GameObject[10];
        for (int n = 0; n < 10; n++)
        {
            label.NumObjs[n] = Child(go, n.ToString());
        }
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Animation>();
        go.AddComponent<Renderer>();
        go.transform.parent = parent.transform;
        return go;
    }
}
