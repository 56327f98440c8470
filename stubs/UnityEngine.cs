// Stand-in for the Unity engine, the host that runs the game's scripts. It is not the engine: it keeps
// the objects, components and state that the scripts and their callers give it, and a host program
// (example/, or a test) plays the engine's part by sending Awake, OnEnable, Start and Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in the engine, a destroyed object reads as false and compares equal to null.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is object && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Takes a GameObject out of the live ones; its behaviours get OnDisable if it was active.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeSelf)
                {
                    go.SendMessage("OnDisable");
                }
                GameObject.live.Remove(go);
                foreach (var component in go.components)
                {
                    component.destroyed = true;
                }
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Marks the object's GameObject to outlive a scene change.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.keptOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in GameObject.live.Where(go => go.activeSelf))
            {
                foreach (var component in go.components)
                {
                    if (type.IsInstanceOfType(component))
                    {
                        return component;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every GameObject made and not destroyed, in the order they were made: the host's scene.
        /// </summary>
        public static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Set by DontDestroyOnLoad: the host keeps this object when it loads another scene.
        /// </summary>
        public bool keptOnLoad;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private or not, on each behaviour of this object, as the
        /// engine calls Awake, OnEnable, Start, Update and OnDisable. A method that returns IEnumerator
        /// runs as a coroutine. After Update, the coroutines started before this frame resume.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                var due = behaviour.routines.ToArray();
                var method = behaviour.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                var result = method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                if (result is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
                if (methodName == "Update")
                {
                    behaviour.Resume(due);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();

        /// <summary>
        /// Runs the routine to its first yield; the rest resumes once a frame, after Update. A
        /// WaitForSeconds passes at the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        internal void Resume(IEnumerator[] due)
        {
            foreach (var routine in due)
            {
                if (!routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// How many clips PlayOneShot has played.
        /// </summary>
        public int oneShotCount;

        public void PlayOneShot(AudioClip clip)
        {
            oneShotCount++;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        /// <summary>
        /// The scene that LoadLevel asked for, -1 when none: the host loads it.
        /// </summary>
        public static int levelToLoad = -1;
        /// <summary>
        /// Set by Quit: the host stops.
        /// </summary>
        public static bool quitting;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            quitting = true;
        }
    }

    /// <summary>
    /// Keeps its values in PlayerPrefs.txt in the working folder, a "key TAB value" line each, read at
    /// first use and written on each set, as the engine keeps them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        var parts = line.Split('\t', 2);
                        values[parts[0]] = parts[1];
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out var value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        None,
        Escape = 27
    }

    public static class Input
    {
        /// <summary>
        /// The key the host pressed this frame.
        /// </summary>
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static int sleepTimeout;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;

        public void SetDestination(Vector3 target)
        {
            destination = target;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
    }
}
