// Stand-in of the Unity engine: rendering, audio, animation, physics, immediate GUI and attributes.
// Nothing is drawn, played or simulated: these hold their values and do nothing; the immediate GUI
// answers the host's clicks and typing (EngineHost.GuiClicksThisFrame, GuiFieldsThisFrame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Texture GetTexture(string propertyName)
        {
            return m_textures.TryGetValue(propertyName, out Texture t) ? t : null;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            m_textures[propertyName] = texture;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            return m_offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            m_offsets[propertyName] = offset;
        }
    }

    public class Renderer : Component
    {
        private Material m_material;

        public bool enabled { get; set; } = true;

        /// <summary>A blank material is made on first use, as a renderer always has one.</summary>
        public Material material
        {
            get { return m_material ?? (m_material = new Material()); }
            set { m_material = value; }
        }

        /// <summary>Nothing is drawn, so nothing is visible.</summary>
        public bool isVisible { get { return false; } }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public float startSize { get; set; }
        public float startSpeed { get; set; }
        public float gravityModifier { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled Camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.s_objects)
                {
                    if (!go.m_destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled)
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }

        public int cullingMask { get; set; } = -1;
        public float farClipPlane { get; set; } = 1000f;
        public float orthographicSize { get; set; } = 5f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Gives the position back unchanged, unlike Unity, which maps screen pixels and depth
            // through the camera's projection to a world point.
            return position;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            // Gives the position back unchanged, unlike Unity, which maps viewport coordinates (0
            // to 1) and depth through the camera's projection to a world point.
            return position;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        /// <summary>Moves the transform by motion; nothing is collided with.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            return CollisionFlags.None;
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; set; }
        public Vector3 point { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// <summary>Nothing is simulated: no ray hits.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    public struct LayerMask
    {
        private static readonly string[] s_builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        /// <summary>Unity's built-in layers; -1 for others.</summary>
        public static int NameToLayer(string layerName)
        {
            return layerName == null ? -1 : Array.IndexOf(s_builtIn, layerName);
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Always false, even after Play, unlike Unity, where it stays true while a clip plays.
        /// </summary>
        public bool isPlaying { get { return false; } }

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
    }

    /// <summary>Holds clips and states; nothing plays, so isPlaying stays false.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool isPlaying { get { return false; } }

        /// <summary>The state of that name (a blank one, length 0, for a clip never added).</summary>
        public AnimationState this[string name]
        {
            get
            {
                // Unity gives null for a name with no state; here a new blank state comes back
                // that is not stored, so values set on it are lost.
                AnimationState state = m_states.Find(s => s.name == name);
                return state ?? new AnimationState { name = name };
            }
        }

        public bool Play()
        {
            return true;
        }

        /// <summary>
        /// Always true, unlike Unity, which returns false when no clip of that name can be played.
        /// </summary>
        public bool Play(string animation)
        {
            return true;
        }

        public AnimationState PlayQueued(string animation)
        {
            return this[animation];
        }

        public void Stop()
        {
        }

        public void Blend(string animation)
        {
        }

        /// <summary>The clip added under that name; the game's clips are art, so any other name
        /// gets a blank placeholder clip of length 0.</summary>
        public AnimationClip GetClip(string name)
        {
            // Unity returns null for an unknown name; here the lookup adds a clip, so the name
            // then shows in the indexer and enumeration.
            AnimationState state = m_states.Find(s => s.name == name);
            if (state == null)
            {
                AddClip(new AnimationClip(), name);
                state = m_states.Find(s => s.name == name);
            }
            return state.clip;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_states.RemoveAll(s => s.name == newName);
            m_states.Add(new AnimationState { name = newName, clip = clip });
        }

        public IEnumerator GetEnumerator()
        {
            return m_states.ToArray().GetEnumerator();
        }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn; buttons, grids and fields answer the host's input.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
        }

        /// <summary>The host's text for this field (counted in the GUI pass), else its own.</summary>
        public static string TextField(Rect position, string text)
        {
            EngineHost.s_textFieldsDrawn++;
            return EngineHost.GuiFieldsThisFrame.TryGetValue(EngineHost.s_textFieldsDrawn, out string typed) ? typed : text;
        }

        /// <summary>True once for each click the host gave this text.</summary>
        public static bool Button(Rect position, string text)
        {
            return EngineHost.GuiClicksThisFrame.Remove(text);
        }

        /// <summary>The cell whose text the host clicked, else the one selected.</summary>
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            int clicked = Array.FindIndex(texts, t => EngineHost.GuiClicksThisFrame.Remove(t));
            return clicked >= 0 ? clicked : selected;
        }

        public static void Box(Rect position, string text)
        {
        }

        public static void BeginGroup(Rect position)
        {
        }

        public static void EndGroup()
        {
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            // Gives the scroll position back unchanged, unlike Unity, which returns it as changed
            // by the user's scrolling.
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>AddComponent adds the required component first when the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name)
        {
        }
    }
}
