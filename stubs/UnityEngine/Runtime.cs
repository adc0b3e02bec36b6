// Stand-in for the Unity engine: time, input, the application, logging, JSON and attributes.
// Members marked "stand-in only" are the host's part: Unity sets them itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        // Frame time x timeScale.
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        // Stand-in only: the touches of this frame.
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // Stand-in only: the key counts as pressed during the next frame.
        public static void PressKey(KeyCode key) => keysDown.Add(key);
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        static string dataPath;

        // Stand-in only: Quit was asked for (the process goes on).
        public static bool quitRequested;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        // A folder under the user's local application data; the host part and tests may set another.
        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        public static SystemLanguage systemLanguage
            => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
    }

    public static class Debug
    {
        // Stand-in only: what was logged since the start or the last Engine.Reset.
        public static readonly List<string> messages = new List<string>();

        public static void Log(object message)
        {
            messages.Add("" + message);
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            messages.Add("Error: " + message);
            Console.Error.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    // The object's public instance fields, through System.Text.Json.
    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(object obj) => obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);

        public static string ToJson(object obj)
            => JsonSerializer.Serialize(Fields(obj).ToDictionary(f => f.Name, f => f.GetValue(obj)));

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using var document = JsonDocument.Parse(json);
            foreach (var field in Fields(objectToOverwrite))
                if (document.RootElement.TryGetProperty(field.Name, out var value))
                    field.SetValue(objectToOverwrite, value.Deserialize(field.FieldType));
        }
    }
}
