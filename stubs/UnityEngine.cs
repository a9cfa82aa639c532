// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members this project calls.
// The host (the example, the tests) plays the engine: it sets Input and Time each frame and calls the engine messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        private static readonly List<Object> LiveObjects = new List<Object>();
        private bool IsDestroyed;

        public string name { get; set; }

        public Object() {
            LiveObjects.Add(this);
        }

        public static T FindObjectOfType<T>() where T : Object {
            return LiveObjects.OfType<T>().FirstOrDefault();
        }

        public static void DestroyImmediate(Object obj) {
            if (!obj) {
                return;
            }
            obj.IsDestroyed = true;
            LiveObjects.Remove(obj);
            // Only a public OnDestroy is called here, and never OnDisable, unlike Unity, which
            // sends these messages whatever their access.
            obj.GetType().GetMethod("OnDestroy", Type.EmptyTypes)?.Invoke(obj, null);
        }

        public static implicit operator bool(Object obj) {
            return obj is not null && !obj.IsDestroyed;
        }
    }

    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject {
            return Activator.CreateInstance<T>();
        }
    }

    public class MonoBehaviour : Object {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    public static class Input {
        public static readonly bool[] MouseButton = new bool[3];
        public static readonly bool[] MouseButtonDown = new bool[3];
        public static readonly bool[] MouseButtonUp = new bool[3];
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static readonly HashSet<string> Buttons = new HashSet<string>();
        public static string[] JoystickNames = new string[0];

        public static bool GetMouseButton(int button) => MouseButton[button];
        public static bool GetMouseButtonDown(int button) => MouseButtonDown[button];
        public static bool GetMouseButtonUp(int button) => MouseButtonUp[button];
        /// <summary>
        /// A name not set gives 0 or false here; Unity throws ArgumentException for axes or buttons
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => Buttons.Contains(buttonName);
        public static string[] GetJoystickNames() => JoystickNames;
    }

    public static class Time {
        public static float unscaledTime;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
