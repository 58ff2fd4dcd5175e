// Stand-in of the Unity engine: Object (name, "null once destroyed", Instantiate, Destroy) and
// ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string m_name;
        internal bool m_destroyed;
        internal bool m_dontDestroyOnLoad;

        /// <summary>A component's name is its GameObject's name.</summary>
        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null && !(c.m_gameObject is null) ? c.m_gameObject.m_name : m_name;
            }
            set
            {
                Component c = this as Component;
                if (c != null && !(c.m_gameObject is null))
                {
                    c.m_gameObject.m_name = value;
                }
                else
                {
                    m_name = value;
                }
            }
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.m_destroyed;
        }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object x, Object y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x is null)
            {
                return y.m_destroyed;
            }
            if (y is null)
            {
                return x.m_destroyed;
            }
            return false;
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other == null ? m_destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Copies a GameObject with its children and components (or, given a component, its GameObject,
        /// returning the matching copy). The copy is named "name(Clone)" and is awake at once if active.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The thing you want to instantiate is null.");
            }
            GameObject go = original as GameObject ?? (original as Component)?.m_gameObject;
            if (go is null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.m_name = original.name + "(Clone)";
                copy.m_dontDestroyOnLoad = false;
                return copy;
            }
            Dictionary<Object, Object> map = Cloner.Clone(go, original.name + "(Clone)");
            return map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject go ? go.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Destroys the object at the end of the current (or next) frame.</summary>
        public static void Destroy(Object obj)
        {
            EngineHost.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineHost.DestroyNow(obj);
        }

        /// <summary>A plain mark: levels load additively here, so nothing is unloaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (!(target is null))
            {
                target.m_dontDestroyOnLoad = true;
            }
        }
    }

    /// <summary>A plain data object; subclasses are created with new.</summary>
    public class ScriptableObject : Object
    {
    }

    /// <summary>The copy behind Instantiate.</summary>
    internal static class Cloner
    {
        /// <summary>Copies the hierarchy under go and returns the map original -> copy of every object and component.</summary>
        public static Dictionary<Object, Object> Clone(GameObject go, string rootName)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> originals = new List<Component>();
            GameObject root = CopyTree(go, null, map, originals);
            root.m_name = rootName;
            // The copy is a root that keeps the original's place in the world.
            root.m_transform.m_localPosition = go.m_transform.position;
            root.m_transform.m_localRotation = go.m_transform.rotation;
            root.m_transform.m_localScale = go.m_transform.lossyScale;
            foreach (Component original in originals)
            {
                CopyFields(original, (Component)map[original], map);
            }
            // The copy was built inactive so that no Awake saw half-copied fields; now wake it.
            root.m_activeSelf = go.m_activeSelf;
            EngineHost.Refresh(root);
            return map;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> originals)
        {
            GameObject copy = new GameObject(source.m_name);
            copy.m_activeSelf = parent == null ? false : source.m_activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            Transform from = source.m_transform, to = copy.m_transform;
            to.m_localPosition = from.m_localPosition;
            to.m_localRotation = from.m_localRotation;
            to.m_localScale = from.m_localScale;
            if (parent != null)
            {
                to.m_parent = parent;
                parent.m_children.Add(to);
            }
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                Component cc = copy.Attach(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)cc).m_enabled = b.m_enabled;
                }
                map[c] = cc;
                originals.Add(c);
            }
            foreach (Transform child in source.m_transform.m_children.ToArray())
            {
                CopyTree(child.m_gameObject, to, map, originals);
            }
            return copy;
        }

        /// <summary>
        /// Copies the fields Unity would serialize (public ones, [SerializeField] ones, and here also
        /// auto-property backing fields; every field of engine types), pointing references into the copied
        /// hierarchy at the copies.
        /// </summary>
        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (engine || Serialized(f))
                    {
                        f.SetValue(copy, Remap(f.GetValue(source), map));
                    }
                }
            }
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
            {
                return false;
            }
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.EndsWith(">k__BackingField", StringComparison.Ordinal);
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
