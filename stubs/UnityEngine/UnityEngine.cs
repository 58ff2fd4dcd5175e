// The UnityEngine members that src/ calls, as the call sites imply them: a list of signatures, not an
// implementation. In stubs/ each member does what the library does for its callers, or holds its value;
// none throws for want of a body. Members marked NON-STOCK belong to the project's own copy of the library.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        public static implicit operator bool(Object o) { return default; }
        public static Object Instantiate(Object original) { return default; }
        public static void Destroy(Object obj) { }
        public static void DestroyImmediate(Object obj) { }
        public static void DontDestroyOnLoad(Object target) { }
    }
    public class Component : Object
    {
        public GameObject gameObject { get; }
        public Transform transform { get; }
        public Animation animation { get; }
        public Renderer renderer { get; }
        public Camera camera { get; }
        public T GetComponent<T>() where T : Component { return default; }
        public T GetComponentInChildren<T>() where T : Component { return default; }
        public T[] GetComponentsInChildren<T>() where T : Component { return default; }
        public void SendMessage(string methodName, object value) { }
    }
    public class Behaviour : Component
    {
        public bool enabled { get; set; }
    }
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return default; }
        public Coroutine StartCoroutine(string methodName) { return default; }
        public void StopCoroutine(string methodName) { }
        public void StopAllCoroutines() { }
        public void Invoke(string methodName, float time) { }
    }
    public class ScriptableObject : Object
    {
    }
    public sealed class GameObject : Object
    {
        public GameObject() { }
        public Transform transform { get; }
        public GameObject gameObject { get; }
        public int layer { get; set; }
        public Animation animation { get; }
        public Renderer renderer { get; }
        public Camera camera { get; }
        public bool CompareTag(string tag) { return default; }
        public void SampleAnimation(AnimationClip animation, float time) { }
        public bool activeSelf { get; }
        public bool activeInHierarchy { get; }
        public void SetActive(bool value) { }
        public T GetComponent<T>() where T : Component { return default; }
        public T GetComponentInChildren<T>() where T : Component { return default; }
        public T AddComponent<T>() where T : Component { return default; }
        public static GameObject Find(string name) { return default; }
    }
    public class Transform : Component, IEnumerable
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; }
        public Transform parent { get; set; }
        public int childCount { get; }
        public Transform FindChild(string name) { return default; }
        public Transform GetChild(int index) { return default; }
        public void Rotate(Vector3 eulerAngles) { }
        public IEnumerator GetEnumerator() { return default; }
    }
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get; }
        public static float Distance(Vector2 a, Vector2 b) { return default; }
        public static implicit operator Vector2(Vector3 v) { return default; }
        public static implicit operator Vector3(Vector2 v) { return default; }
    }
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) { this.x = x; this.y = y; this.z = 0; }
        public static Vector3 zero { get; }
        public static Vector3 one { get; }
        public static Vector3 down { get; }
        public static Vector3 forward { get; }
        public float sqrMagnitude { get; }
        public static Vector3 Normalize(Vector3 value) { return default; }
        public static Vector3 Lerp(Vector3 from, Vector3 to, float t) { return default; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) { return default; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return default; }
        public static Vector3 operator *(Vector3 a, float d) { return default; }
        public static Vector3 operator *(float d, Vector3 a) { return default; }
        public static Vector3 operator /(Vector3 a, float d) { return default; }
        public static bool operator ==(Vector3 lhs, Vector3 rhs) { return default; }
        public static bool operator !=(Vector3 lhs, Vector3 rhs) { return default; }
    }
    public struct Quaternion
    {
        public static Quaternion Euler(Vector3 euler) { return default; }
    }
    public struct Rect
    {
        public Rect(float left, float top, float width, float height) { }
        public bool Contains(Vector3 point) { return default; }
    }
    public class Texture : Object
    {
    }
    public sealed class Texture2D : Texture
    {
    }
    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public void SetTexture(string propertyName, Texture texture) { }
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
    }
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; this.a = 1; }
    }
    public class Camera : Behaviour
    {
        public static Camera main { get; }
        public int cullingMask { get; set; }
        public float farClipPlane { get; set; }
        public float orthographicSize { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return default; }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return default; }
    }
    public enum CameraClearFlags { SolidColor = 2}
    public class Collider : Component
    {
        public bool enabled { get; set; }
    }
    public class BoxCollider : Collider
    {
    }
    public class CharacterController : Collider
    {
        public CollisionFlags Move(Vector3 motion) { return default; }
    }
    public enum CollisionFlags { }
    public class ControllerColliderHit
    {
        public GameObject gameObject { get; }
        public Transform transform { get; }
    }
    public struct RaycastHit
    {
        public Collider collider { get; }
        public float distance { get; set; }
        public Vector3 point { get; set; }
        public Transform transform { get; }
    }
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = default; return false; }
    }
    public struct LayerMask
    {
        public static int NameToLayer(string layerName) { return default; }
    }
    public sealed class AudioClip : Object
    {
    }
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public void Play() { }
        public void Stop() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }
    public sealed class AnimationClip : Object
    {
        public float length { get; }
    }
    public sealed class AnimationState
    {
        public float length { get; }
    }
    public sealed class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; }
        public AnimationState this[string name] { get { return default; } }
        public bool Play() { return default; }
        public bool Play(string animation) { return default; }
        public AnimationState PlayQueued(string animation) { return default; }
        public void Stop() { }
        public void Blend(string animation) { }
        public AnimationClip GetClip(string name) { return default; }
        public void AddClip(AnimationClip clip, string newName) { }
        public IEnumerator GetEnumerator() { return default; }
    }
    public class Renderer : Component
    {
        public Material material { get; set; }
        public bool isVisible { get; }
    }
    public sealed class WWWForm
    {
        public WWWForm() { }
        public void AddField(string fieldName, string value) { }
        public byte[] data { get; }
    }
    public sealed class WWW : IDisposable
    {
        public WWW(string url) { }
        public WWW(string url, WWWForm form) { }
        public WWW(string url, byte[] postData, Hashtable headers) { }
        public string error { get; }
        public bool isDone { get; }
        public string text { get; }
        public Texture2D texture { get; }
        public static string EscapeURL(string s) { return default; }
        public void Dispose() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; }
    }
    public class YieldInstruction
    {
    }
    public sealed class Coroutine : YieldInstruction
    {
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) { }
    }
    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return default; }
        public static implicit operator Color32(Color c) { return default; }
    }
    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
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
    public static class Time
    {
        public static float deltaTime { get; }
        public static float fixedDeltaTime { get; set; }
        public static float realtimeSinceStartup { get; }
        public static float time { get; }
        public static float timeScale { get; set; }
    }
    public static class Random
    {
        public static float Range(float min, float max) { return default; }
        public static int Range(int min, int max) { return default; }
    }
    public static class Mathf
    {
        public static float Abs(float f) { return default; }
        public static float Atan(float f) { return default; }
        public static float Clamp(float value, float min, float max) { return default; }
        public static float Floor(float f) { return default; }
        public static int FloorToInt(float f) { return default; }
        public static int CeilToInt(float f) { return default; }
        public static int RoundToInt(float f) { return default; }
        public static float Min(float a, float b) { return default; }
        public static int Min(int a, int b) { return default; }
    }
    public static class Screen
    {
        public static int width { get; }
        public static int height { get; }
        public static int sleepTimeout { get; set; }
    }
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
    public enum NetworkReachability { NotReachable = 0}
    public static class Application
    {
        public static void CaptureScreenshot(string filename) { }
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return default; }
        public static void OpenURL(string url) { }
        public static void Quit() { }
        public static string dataPath { get; }
        public static string persistentDataPath { get; }
        public static NetworkReachability internetReachability { get; }
        public static string loadedLevelName { get; }
        public static int targetFrameRate { get; set; }
    }
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return default; }
        public static bool GetKeyDown(KeyCode key) { return default; }
        public static bool GetMouseButton(int button) { return default; }
        public static bool GetMouseButtonDown(int button) { return default; }
        public static bool GetMouseButtonUp(int button) { return default; }
        public static Vector3 acceleration { get; }
        public static Vector3 mousePosition { get; }
    }
    public enum KeyCode { B = 98, C = 99, I = 105, K = 107, N = 110, O = 111, S = 115, T = 116, U = 117, V = 118, Delete = 127, Escape = 27, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, LeftShift = 304, LeftControl = 306 }
    public static class Debug
    {
        public static void Log(object message) { }
        public static void LogError(object message) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
    public static class PlayerPrefs
    {
        public static float GetFloat(string key) { return default; }
        public static int GetInt(string key) { return default; }
        public static string GetString(string key) { return default; }
        public static bool HasKey(string key) { return default; }
        public static void SetFloat(string key, float value) { }
        public static void SetInt(string key, int value) { }
        public static void SetString(string key, string value) { }
    }
    public static class Resources
    {
        public static Object Load(string path) { return default; }
    }
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static string TextField(Rect position, string text) { return default; }
        public static bool Button(Rect position, string text) { return default; }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return default; }
        public static void Box(Rect position, string text) { }
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return default; }
        public static void EndScrollView() { }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name) { }
    }
}

