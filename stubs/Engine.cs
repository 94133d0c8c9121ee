/*
 * A plain stand-in of the Unity engine's runtime, not the engine: animation values, sound, physics
 * bodies and contacts, the camera, input, time, logging, the application, saved preferences and
 * JSON. What the engine would sense (keys, axes, the frame time) is set by the host each frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;

        public void MovePosition(Vector2 position) => transform.position = position;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Camera : Component
    {
        private static readonly List<Camera> cameras = new List<Camera>();

        public Camera()
        {
            cameras.Add(this);
        }

        /// <summary>
        /// The newest live camera tagged MainCamera.
        /// </summary>
        public static Camera main => cameras.LastOrDefault(camera => !camera.destroyed && camera.CompareTag("MainCamera"));

        /// <summary>
        /// Screen point of a world position: its offset from the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    }

    public enum KeyCode
    {
        Z,
        Space,
        LeftShift
    }

    /// <summary>
    /// Answers from the state the host sets for the current frame.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly HashSet<int> mouseUp = new HashSet<int>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        public static void ReleaseMouseButton(int button) => mouseUp.Add(button);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>
        /// Host side: ends the frame, so presses and releases are no longer new.
        /// </summary>
        public static void NextFrame()
        {
            down.Clear();
            up.Clear();
            mouseUp.Clear();
        }

        public static void ResetInputAxes()
        {
            NextFrame();
            held.Clear();
            axes.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Raised by Quit; the host answers it with OnApplicationQuit to the scene's objects.
        /// </summary>
        public static event Action quitting;

        public static string dataPath => Path.GetDirectoryName(AppContext.BaseDirectory);

        public static void Quit() => quitting?.Invoke();
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    }

    /// <summary>
    /// Public fields to and from JSON, handed on to System.Text.Json. As in the engine, a field
    /// whose class, or list element class, lacks [System.Serializable] is skipped.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SkipUnserializable } }
        };

        private static void SkipUnserializable(JsonTypeInfo info)
        {
            foreach (JsonPropertyInfo property in info.Properties.ToList())
            {
                Type type = property.PropertyType.IsGenericType ? property.PropertyType.GetGenericArguments()[0] : property.PropertyType;
                if (type.IsClass && !type.IsDefined(typeof(SerializableAttribute), false))
                {
                    info.Properties.Remove(property);
                }
            }
        }

        public static string ToJson(object obj, bool prettyPrint) =>
            JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
