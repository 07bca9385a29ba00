// Stand-in for the Unity engine (UnityEngine): not the engine, just enough of it for these scripts
// to run. GameObjects send their components' messages, Engine.runFrame plays one frame of the
// engine's loop, the app runs on Android unless a test sets another platform, and PlayerPrefs keeps
// its ints in a text file in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour {
        public GameObject gameObject;
    }

    /// <summary>
    /// Sends its components' message methods, found by name whether public or not: Awake the first
    /// time the object is active, OnEnable each time it becomes active, Update once a frame while it
    /// is active.
    /// </summary>
    public class GameObject {
        static List<GameObject> objects = new List<GameObject>();

        List<MonoBehaviour> components = new List<MonoBehaviour>();
        HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();

        public bool activeSelf { get; private set; } = true;

        public GameObject() {
            objects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf) {
                enable(component);
            }
            return component;
        }

        public void SetActive(bool value) {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling) {
                foreach (MonoBehaviour component in components.ToArray()) {
                    enable(component);
                }
            }
        }

        void enable(MonoBehaviour component) {
            if (awoken.Add(component)) {
                send(component, "Awake");
            }
            send(component, "OnEnable");
        }

        internal static void update() {
            foreach (GameObject gameObject in objects.ToArray()) {
                foreach (MonoBehaviour component in gameObject.components.ToArray()) {
                    if (gameObject.activeSelf) {
                        send(component, "Update");
                    }
                }
            }
        }

        /// <summary>
        /// Calls the message method that the component's own class declares, the nearest one up
        /// its class chain, if any.
        /// </summary>
        static void send(MonoBehaviour component, string message) {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
                MethodInfo method = type.GetMethod(message, flags, Type.EmptyTypes);
                if (method != null) {
                    method.Invoke(component, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Stand-in only: the engine's loop, run one frame at a time.
    /// </summary>
    public static class Engine {
        /// <summary>
        /// What a stand-in SDK finishes on the next frame, such as an ad's load.
        /// </summary>
        internal static List<Action> nextFrame = new List<Action>();

        public static void runFrame(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Action[] work = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in work) {
                action();
            }
            GameObject.update();
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application {
        /// <summary>
        /// Android unless a test sets it.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Ints kept in a plain text file, one "key=value" a line, written on each set.
    /// </summary>
    public static class PlayerPrefs {
        const string path = "playerprefs.txt";
        static Dictionary<string, int> values;

        public static int GetInt(string key) {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue) {
            return load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            load()[key] = value;
            save();
        }

        public static void DeleteAll() {
            load().Clear();
            save();
        }

        static Dictionary<string, int> load() {
            if (values == null) {
                values = new Dictionary<string, int>();
                if (File.Exists(path)) {
                    foreach (string line in File.ReadAllLines(path)) {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
            }
            return values;
        }

        static void save() {
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf {
        public const float PI = (float)Math.PI;

        public static float Atan2(float y, float x) {
            return (float)Math.Atan2(y, x);
        }
    }
}

namespace UnityEngine.UI {
    public class Image {
        public float fillAmount;
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();
}
