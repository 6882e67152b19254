// Stand-in for the Unity engine: time, input, screen, logging, levels, saved preferences and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        // The level asked for in this frame; the Player loads it at the end of the frame.
        public static int? levelToLoad;

        public static void LoadLevel(int index) => levelToLoad = index;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public enum KeyCode { Return = 13 }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    // Kept in a JSON file so that they last from one run to the next; GALO_PREFS names the file.
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("GALO_PREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GaloDoTempo", "prefs.json");

        static string loadedPath;
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (loadedPath != path)
                {
                    loadedPath = path;
                    prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
        }

        // Values are stored with their kind first: "s" for strings, "i" for ints.
        static string Get(string key, string kind) => Prefs.TryGetValue(key, out var v) && v.StartsWith(kind) ? v.Substring(1) : null;

        public static string GetString(string key) => Get(key, "s") ?? "";
        public static int GetInt(string key) => int.Parse(Get(key, "i") ?? "0");
        public static void SetString(string key, string value) { Prefs[key] = "s" + value; Save(); }
        public static void SetInt(string key, int value) { Prefs[key] = "i" + value; Save(); }
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    // A real HTTP GET; HttpClient honours the standard http_proxy setting.
    public class WWW
    {
        public string text = "";
        public string error;
        public bool isDone => true;

        public WWW(string url)
        {
            try
            {
                using var client = new HttpClient();
                var answer = client.GetAsync(url).Result;
                text = answer.Content.ReadAsStringAsync().Result;
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }
}
