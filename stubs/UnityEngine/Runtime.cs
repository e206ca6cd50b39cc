// Stand-in for the Unity engine's time, log, language, JSON, asset and sound services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    public enum SystemLanguage
    {
        English,
        ChineseSimplified
    }

    public static class Application
    {
        // The device's language: LANG starting with "zh" gives Simplified Chinese.
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Fills public fields and public properties, but leaves private [SerializeField] fields at
        /// their defaults; Unity's JsonUtility fills those and skips properties.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? new TextAsset { name = name, text = File.ReadAllText(file) } as T : null;
            }
            if (typeof(T) == typeof(GameObject))
                return prefabs.TryGetValue(path, out GameObject prefab) ? prefab as T : null;
            // Missing art and sound: a blank asset of that name.
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = name } as T;
            // Unity gives null for a path with no such asset.
            if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = name } as T;
            return null;
        }
    }

    // The sound device's stand-in: it prints what plays or pauses.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            Debug.Log("[audio] play " + clip?.name);
        }

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("[audio] play once " + oneShot?.name);

        public void Pause()
        {
            isPlaying = false;
            Debug.Log("[audio] pause " + clip?.name);
        }
    }
}
