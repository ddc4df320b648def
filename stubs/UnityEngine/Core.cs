// Stand-in for Unity's core services and plain types (Vector3, Quaternion, Mathf, Random, Debug,
// Handheld, Application, PlayerPrefs, Camera, AudioSource, ParticleSystem, Texture2D, WWW,
// GUILayout): what the game calls, with no device, sound card, screen or network behind it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float value => (float)generator.NextDouble();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate: the device vibrates");
    }

    public static class Application
    {
        /// <summary>Writes the prefs, as Unity does on a normal quit, and ends the host's run.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Log("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    /// <summary>Kept in memory; Save writes them to the file that PLAYERPREFS_PATH names
    /// (playerprefs.txt in the working folder when unset), read back at the next start.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));

        internal static void Reload() => values = null;
    }

    public class Camera : Component
    {
        /// <summary>The camera on the first active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    /// <summary>No sound: it keeps whether it plays and at what volume.</summary>
    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Texture2D : Object
    {
        public readonly int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>There is no network here: a download completes at once with an error and never
    /// opens a connection, so Dispose has nothing to release.</summary>
    public class WWW : IDisposable
    {
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
        }

        public bool isDone => true;
        public string error => "no network: " + url;

        public void Dispose() { }

        /// <summary>Nothing was downloaded, so the texture stays blank (missing art is a blank placeholder).</summary>
        public void LoadImageIntoTexture(Texture2D texture) => Debug.Log("WWW: " + error + "; the texture stays blank");
    }

    public static class GUILayout
    {
        /// <summary>True in the OnGUI pass after the host clicks this label.</summary>
        public static bool Button(string text) => Engine.clickedLabel == text;
    }
}
