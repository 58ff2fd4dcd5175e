// Stand-in of the Unity engine: GameObject, Component and Behaviour (components, activation, tags,
// Find, SendMessage/BroadcastMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's component list and transform, and hands activation, messaging and
    /// destruction work to EngineHost. SetActive, AddComponent and Behaviour.enabled go through
    /// Refresh, Wake and UpdateLive, so Awake and OnEnable/OnDisable follow the active-in-hierarchy
    /// state. Every SendMessage and BroadcastMessage overload ends in EngineHost.SendMessage.
    /// Objects built while EngineHost.s_buildingTemplate is set stay out of the scene list, so Find
    /// skips them and their activeInHierarchy stays false.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true;
        /// <summary>False for the templates that Resources.Load returns: they are not in the scene.</summary>
        internal bool m_inScene;
        internal bool m_destroying;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            m_name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            m_inScene = !EngineHost.s_buildingTemplate;
            if (m_inScene)
            {
                EngineHost.s_objects.Add(this);
            }
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in the project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer here, while Unity accepts only layers 0 to 31 and logs an
        /// error for other values.
        /// </summary>
        public int layer { get; set; }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Nothing is animated; sampling changes nothing.</summary>
        public void SampleAnimation(AnimationClip animation, float time)
        {
        }

        public bool activeSelf { get { return m_activeSelf; } }

        /// <summary>Active itself and through all its parents, and in the scene.</summary>
        public bool activeInHierarchy { get { return m_inScene && ActiveChain; } }

        internal bool ActiveChain
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>Activates or deactivates; Awake/OnEnable/OnDisable run for every object whose state changes.</summary>
        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            m_activeSelf = value;
            EngineHost.Refresh(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    return t;
                }
            }
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(found, false, true);
            return found.ToArray();
        }

        /// <summary>The first T on this object or, depth first, its children; active objects only.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!ActiveChain)
            {
                return null;
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in m_transform.m_children)
            {
                found = child.m_gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            if (includeInactive || ActiveChain)
            {
                Collect(found, includeInactive, false);
            }
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive, bool selfOnly) where T : Component
        {
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    found.Add(t);
                }
            }
            if (selfOnly)
            {
                return;
            }
            foreach (Transform child in m_transform.m_children)
            {
                if (includeInactive || child.m_gameObject.m_activeSelf)
                {
                    child.m_gameObject.Collect(found, includeInactive, false);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the component (and those its [RequireComponent] names); it wakes at once if the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (required.m_Type0 != null && GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component c = Attach(componentType);
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                EngineHost.Wake(mb);
                EngineHost.UpdateLive(mb);
            }
            return c;
        }

        internal Component Attach(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            return c;
        }

        public void SendMessage(string methodName)
        {
            EngineHost.SendMessage(this, methodName, false, null, SendMessageOptions.RequireReceiver, false);
        }

        public void SendMessage(string methodName, object value)
        {
            EngineHost.SendMessage(this, methodName, true, value, SendMessageOptions.RequireReceiver, false);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            EngineHost.SendMessage(this, methodName, true, value, options, false);
        }

        public void BroadcastMessage(string methodName)
        {
            EngineHost.SendMessage(this, methodName, false, null, SendMessageOptions.RequireReceiver, true);
        }

        public void BroadcastMessage(string methodName, object value)
        {
            EngineHost.SendMessage(this, methodName, true, value, SendMessageOptions.RequireReceiver, true);
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            EngineHost.SendMessage(this, methodName, true, value, options, true);
        }

        /// <summary>An active scene object by name, or by path "a/b" ("/a/b": a is a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            string rest = parts.Length > 1 ? string.Join("/", parts, 1, parts.Length - 1) : null;
            foreach (GameObject go in EngineHost.s_objects.ToArray())
            {
                if (go.m_destroyed || go.m_name != parts[0] || (name.StartsWith("/") && go.m_transform.m_parent != null))
                {
                    continue;
                }
                GameObject found = rest == null ? go : go.m_transform.Find(rest)?.m_gameObject;
                if (found != null && found.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject?.m_transform; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public bool CompareTag(string tag)
        {
            return m_gameObject.CompareTag(tag);
        }

        public T GetComponent<T>() where T : Component
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return m_gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return m_gameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return m_gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            m_gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            m_gameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            m_gameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            m_gameObject.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object value)
        {
            m_gameObject.BroadcastMessage(methodName, value);
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            m_gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>Enabling/disabling a script calls its OnEnable/OnDisable; coroutines keep running.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                if (this is MonoBehaviour mb)
                {
                    EngineHost.UpdateLive(mb);
                }
            }
        }
    }
}
