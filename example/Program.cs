// The host's part: builds each scene as its scene file would, then plays the player and the servers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
        {
            ["loc"] = SharedScenes.RunLoc,
            ["card-click"] = SharedScenes.RunCardClick,
            ["bank-record"] = SharedScenes.RunBankRecord,
            ["game4-seat"] = Game4Scene.Run,
            ["game6-layout"] = Game6Scenes.RunLayout,
            ["game6-result"] = Game6Scenes.RunResult,
            ["game7-table"] = Game7Scene.Run,
        };

        public static int Main(string[] args)
        {
            if (args.Length == 0 || !scenes.ContainsKey(args[0]))
            {
                Console.WriteLine("usage: dotnet run --project example -- <scene>");
                Console.WriteLine("scenes: " + string.Join(", ", scenes.Keys));
                return args.Length == 0 ? 0 : 1;
            }
            scenes[args[0]]();
            return 0;
        }
    }

    // Builder helpers: objects are made under an inactive root, as a scene loads, and activated last.
    public static class Build
    {
        public static GameObject Root(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        public static GameObject Node(string name, GameObject parent, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        public static T Add<T>(GameObject parent, string name) where T : Component => Node(name, parent).AddComponent<T>();

        public static T Set<T>(this T target, string field, object value)
        {
            EngineHost.SetField(target, field, value);
            return target;
        }

        // Runs frames until the clock reaches the given time.
        public static void Until(float time)
        {
            while (Time.time < time - 1e-4f) EngineHost.Step(Math.Min(1f / 60f, time - Time.time));
        }
    }
}
