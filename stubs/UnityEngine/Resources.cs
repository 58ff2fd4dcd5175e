// Stand-in of the Unity engine: Resources.Load of prefabs kept as plain JSON files.
// A prefab "<path>.prefab" under EngineHost.ResourcesPath holds one GameObject:
//   {"name": "WWW", "active": true, "tag": "Untagged", "layer": 0,
//    "components": [{"type": "WwwRequest", "fields": {"RequestName": "x", "Target": "@Label"}}],
//    "children": [{"name": "Label", "components": [{"type": "UILabel"}]}]}
// "type" is a class name (global namespace first, then UnityEngine.*); "Transform" means the object's
// own transform. "fields" sets public or [SerializeField] fields, or settable properties, from JSON
// numbers, strings (also enum names), bools, null, arrays (for array fields) and objects (for structs
// such as Vector3: {"x": 1, "y": 2}). A string "@a/b" sets a reference to the GameObject at that path
// in the prefab ("@" is the root), or to its component of the field's type.
// A loaded prefab is an inactive template outside the scene (no Awake/Start); Instantiate copies it.
// EngineHost.LoadAsset reads a scene's data asset ("<path>.json", no Unity API) by the same field rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_cache = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>The prefab at that path (the same template each time), or null if there is none.</summary>
        public static Object Load(string path)
        {
            if (s_cache.TryGetValue(path, out GameObject cached))
            {
                return cached;
            }
            string file = Path.Combine(EngineHost.ResourcesPath, path + ".prefab");
            if (!File.Exists(file))
            {
                return null;
            }
            GameObject root;
            List<Action<GameObject>> references = new List<Action<GameObject>>();
            EngineHost.s_buildingTemplate = true;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    root = Build(doc.RootElement, null, references);
                }
            }
            finally
            {
                EngineHost.s_buildingTemplate = false;
            }
            foreach (Action<GameObject> resolve in references)
            {
                resolve(root);
            }
            s_cache[path] = root;
            return root;
        }

        internal static void Forget()
        {
            s_cache.Clear();
        }

        private static GameObject Build(JsonElement e, Transform parent, List<Action<GameObject>> references)
        {
            GameObject go = new GameObject(e.TryGetProperty("name", out JsonElement name) ? name.GetString() : "GameObject");
            if (e.TryGetProperty("active", out JsonElement active))
            {
                go.m_activeSelf = active.GetBoolean();
            }
            if (e.TryGetProperty("tag", out JsonElement tag))
            {
                go.tag = tag.GetString();
            }
            if (e.TryGetProperty("layer", out JsonElement layer))
            {
                go.layer = layer.GetInt32();
            }
            if (parent != null)
            {
                go.m_transform.m_parent = parent;
                parent.m_children.Add(go.m_transform);
            }
            if (e.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement c in components.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Prefab '" + go.name + "': no component type " + typeName);
                        continue;
                    }
                    Component component = go.AddComponent(type);
                    if (c.TryGetProperty("fields", out JsonElement fields))
                    {
                        foreach (JsonProperty field in fields.EnumerateObject())
                        {
                            SetMember(component, field.Name, field.Value, references);
                        }
                    }
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Build(child, go.m_transform, references);
                }
            }
            return go;
        }

        private static Type FindType(string name)
        {
            if (!s_types.TryGetValue(name, out Type found))
            {
                foreach (string candidate in new[] { name, "UnityEngine." + name })
                {
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        found = found ?? assembly.GetType(candidate);
                    }
                }
                s_types[name] = found;
            }
            return found;
        }

        private static void SetMember(object target, string name, JsonElement value, List<Action<GameObject>> references)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                {
                    Assign(f.FieldType, value, v => f.SetValue(target, v), references);
                    return;
                }
                PropertyInfo p = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.CanWrite)
                {
                    Assign(p.PropertyType, value, v => p.SetValue(target, v), references);
                    return;
                }
            }
            Debug.LogError("Prefab: " + target.GetType().Name + " has no field " + name);
        }

        /// <summary>Converts the JSON value to the type and sets it; "@path" references are set after the whole prefab is built.</summary>
        internal static void Assign(Type type, JsonElement value, Action<object> set, List<Action<GameObject>> references)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.Null:
                    set(null);
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    set(value.GetBoolean());
                    break;
                case JsonValueKind.Number:
                    set(type.IsEnum ? Enum.ToObject(type, value.GetInt64()) : Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture));
                    break;
                case JsonValueKind.String:
                    string s = value.GetString();
                    if (s.StartsWith("@", StringComparison.Ordinal) && type != typeof(string))
                    {
                        references.Add(root => set(Reference(root, type, s.Substring(1))));
                    }
                    else if (type.IsEnum)
                    {
                        set(Enum.Parse(type, s, true));
                    }
                    else
                    {
                        set(Convert.ChangeType(s, type, CultureInfo.InvariantCulture));
                    }
                    break;
                case JsonValueKind.Array:
                    Type element = type.GetElementType();
                    Array array = Array.CreateInstance(element, value.GetArrayLength());
                    int i = 0;
                    foreach (JsonElement item in value.EnumerateArray())
                    {
                        int index = i++;
                        Assign(element, item, v => array.SetValue(v, index), references);
                    }
                    set(array);
                    break;
                case JsonValueKind.Object:
                    object boxed = Activator.CreateInstance(type);
                    foreach (JsonProperty member in value.EnumerateObject())
                    {
                        SetMember(boxed, member.Name, member.Value, references);
                    }
                    set(boxed);
                    break;
            }
        }

        private static object Reference(GameObject root, Type type, string path)
        {
            Transform t = path.Length == 0 ? root.m_transform : root.m_transform.Find(path);
            if (t == null)
            {
                Debug.LogError("Prefab '" + root.name + "': no object at @" + path);
                return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return t.m_gameObject;
            }
            return t.m_gameObject.GetComponent(type);
        }
    }
}
