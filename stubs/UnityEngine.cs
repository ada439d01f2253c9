// A plain stand-in for the Unity engine, which is not on these machines and is not rebuilt here.
// It holds only the members the game's scripts call, plus the little a host (the example or the
// tests) needs to drive them: objects and components, messages by name, and engine state that the
// host sets (input, time, contacts, scene list). There is no physics, rendering or hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Set by Destroy; the host skips destroyed objects.</summary>
        public bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        /// <summary>Marks the object to be kept by the host when it builds another scene.</summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            ((obj as Component)?.gameObject ?? (GameObject)obj).keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool keptOnLoad;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, private or public, on each script of this object, with the
        /// argument when one is given, as the engine calls Start, Update, contacts and events.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            int count = value == null ? 0 : 1;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = script.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
                method?.Invoke(script, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>The stand-in keeps no hierarchy, so there are no children to detach.</summary>
        public void DetachChildren() { }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>Stores the velocity; the host moves the body.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Rigidbody : Component { }

    public class Collider2D : Component
    {
        /// <summary>The layers this collider touches, as a bit mask set by the host.</summary>
        public int touchingLayers;

        public bool IsTouchingLayers(int layerMask) => (touchingLayers & layerMask) != 0;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    /// <summary>Keeps the parameters set on it; a trigger reads back as a bool that is set.</summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        public void SetTrigger(string name) => bools[name] = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public enum KeyCode { E, F, G, Escape }

    /// <summary>Answers from the state the host sets for the current frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime = 0.02f;
        public static float unscaledDeltaTime = 0.02f;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Application
    {
        public static bool quitRequested;
        public static string persistentDataPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the exposed parameters set by name.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene names in build order, set by the host.</summary>
        public static readonly List<string> scenes = new List<string>();
        private static int active;

        public static Scene GetActiveScene() => new Scene { name = scenes[active], buildIndex = active };

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
                throw new ArgumentOutOfRangeException(nameof(sceneBuildIndex), "Scene is not in the build list");
            active = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName) => LoadScene(scenes.IndexOf(sceneName));
    }
}

namespace UnityEngine.InputSystem
{
    /// <summary>The value the input system hands to an On[Action] message.</summary>
    public class InputValue
    {
        private readonly object value;

        public InputValue(object value)
        {
            this.value = value;
        }

        public T Get<T>() => (T)value;
    }
}
