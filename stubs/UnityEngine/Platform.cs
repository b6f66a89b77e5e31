// Stand-in for the Unity engine, not the engine itself: files, settings storage, input, screen and the
// inspector attributes, as the scripts use them (shared/ENGINE.md).
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        // A sprite for each image in the game's Resources/<path> folder, in the order of the file names.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png") : new string[0];
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) });
        }
    }

    // The public fields of a [Serializable] class; a key missing from the JSON keeps the initialiser's value.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "blackjack");

        // A writable folder for the game's own files; the start and the tests may point it elsewhere.
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        // Set by Quit: the start ends its loop.
        public static bool quitRequested { get; internal set; }

        public static void Quit() { quitRequested = true; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode pressed;

        // True during the one frame in which the key went down.
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == pressed; }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
